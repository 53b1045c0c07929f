/*
 * Holds a header text and a body text, with no logic.
 */
namespace RalneTix.Model
{
	public class InfoData
	{
		public string InfoHeaderTxt { get; set; }

		public string InfoTxt { get; set; }
	}
}
