/*
 * Reads and switches the app's culture; SetLocale applies the language saved by LanguageChangePage.
 */
using System.Globalization;
using Plugin.Settings;
using RalneTix.Resx;

namespace RalneTix.Droid
{
	public class Localize : ILocalize
	{
		/// <summary>
		/// Language codes in the order of LanguageChangePage's list.
		/// </summary>
		static readonly string[] languageCodes = { "de", "en", "ru", "es", "hu", "pt", "zh-Hans" };

		public CultureInfo GetCurrentCultureInfo()
		{
			return CultureInfo.CurrentUICulture;
		}

		public CultureInfo GetCurrentCultureInfo(string sLanguageCode)
		{
			return new CultureInfo(sLanguageCode);
		}

		public void ChangeLocale(string sLanguageCode)
		{
			var culture = GetCurrentCultureInfo(sLanguageCode);
			CultureInfo.CurrentCulture = culture;
			CultureInfo.CurrentUICulture = culture;
			CultureInfo.DefaultThreadCurrentCulture = culture;
			CultureInfo.DefaultThreadCurrentUICulture = culture;
			AppResources.Culture = culture;
		}

		public void SetLocale()
		{
			int index = CrossSettings.Current.GetValueOrDefault(App.IndexOfLanguage, -1);
			if (index >= 0 && index < languageCodes.Length)
				ChangeLocale(languageCodes[index]);
			else
				ChangeLocale(GetCurrentCultureInfo().Name);
		}
	}
}
