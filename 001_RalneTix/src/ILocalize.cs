/*
 * Declares platform hooks that read the current culture or a language code's culture, and that
 * change or apply the app locale.
 */
using System.Globalization;

namespace RalneTix
{
	/// <summary>
    /// Methods for setting culture info and set local language
    /// </summary>
    public interface ILocalize
    {
		CultureInfo GetCurrentCultureInfo();
        CultureInfo GetCurrentCultureInfo(string sLanguageCode);
        void ChangeLocale(string sLanguageCode);
        void SetLocale();
    }
}
