/*
 * Holds a language name and its translated name, with no logic.
 */
namespace RalneTix.Model
{
    public class LanguageData
    {
        public LanguageData()
        {
        }

        public string Language { get; set; }

		public string LanguageTranslated { get; set; }
    }
}
