/*
 * Switches the app language through the language list. The test checks that German reaches the
 * rebuilt main page, the material names and a separately started head process, which reads the
 * saved choice from the shared data folder. The finally block restarts in English so that later
 * tests, which run one at a time, see the default language.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RalneTix.Model;
using RalneTix.Views;
using Xamarin.Forms;
using Xunit;

namespace RalneTix.Tests
{
	public class LanguageTests
	{
		[Fact]
		public void ChoosingGermanRebuildsMainPageInGermanAndKeepsItAfterRestart()
		{
			var languages = TestApp.Open<LanguageChangePage>(TestApp.Start());
			var listView = languages.FindByName<ListView>("listViewLanguage");
			try
			{
				listView.SelectedItem = ((List<LanguageData>)listView.ItemsSource).First(language => language.Language == "Deutsch");

				var main = (MainPage)Application.Current.MainPage;
				Assert.Equal("Berechnung", main.MenuItems[0].Title);
				var list = TestApp.Open<MaterialListPage>(main);
				var items = (List<MaterialData>)list.FindByName<ListView>("listView").ItemsSource;
				Assert.Equal("PP schwerfließend", items.Single(item => item.ID == 21).PlasticMaterialShortSymbol);

				Assert.Contains(" - Berechnung\n", MainPageTests.RunHead());
				var again = TestApp.Open<LanguageChangePage>(main).FindByName<ListView>("listViewLanguage");
				Assert.Equal("Deutsch", ((LanguageData)again.SelectedItem).Language);
			}
			finally
			{
				TestApp.Start();
			}
			Assert.Equal("en", CultureInfo.CurrentUICulture.Name);
		}
	}
}
