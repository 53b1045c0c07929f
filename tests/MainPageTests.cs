/*
 * Checks the main page and its sidebar: the menu printed by the head program, navigation from each
 * sidebar entry with the App role flags it sets, the back button closing the app, and unit
 * switches kept in settings.
 */
using System.Diagnostics;
using RalneTix.Droid;
using RalneTix.Views;
using Xamarin.Forms;
using Xunit;
using Switch = Xamarin.Forms.Switch;

namespace RalneTix.Tests
{
	public class MainPageTests
	{
		/// <summary>
		/// Runs the head as its own program on the tests' data folder and returns what it printed.
		/// </summary>
		public static string RunHead()
		{
			// The head assembly runs under dotnet exec with XDG_DATA_HOME pointed at the tests'
			// folder, so it reads the same settings and database that the in-process App wrote.
			var start = new ProcessStartInfo("dotnet", "exec \"" + typeof(Program).Assembly.Location + "\"") { RedirectStandardOutput = true };
			start.Environment["XDG_DATA_HOME"] = TestApp.DataHome;
			using (var head = Process.Start(start))
			{
				// Standard output is read to the end before waiting, since waiting first could
				// block once the output pipe fills.
				string output = head.StandardOutput.ReadToEnd();
				head.WaitForExit();
				Assert.Equal(0, head.ExitCode);
				return output;
			}
		}

		[Fact]
		public void HeadStartPrintsMainPageAndSidebar()
		{
			TestApp.Start();
			// Each sidebar entry is printed on its own line after the title, prefixed with " - ".
			Assert.Equal("RalneTix\n - Calculation\n - ZENVAREL Material Database\n - Units\n - Language\n - Information\n - Website\n", RunHead());
		}

		[Fact]
		public void SidebarEntriesOpenTheirPagesAndSetTheMaterialListRole()
		{
			var main = TestApp.Start();
			Assert.IsType<CalculationTabbedPage>(((NavigationPage)main.Detail).CurrentPage);

			TestApp.Open<MaterialListPage>(main);
			Assert.True(App.IsZenvarelMaterialPage);
			Assert.False(App.IsCalculationPage);
			TestApp.Open<UnitPage>(main);
			TestApp.Open<LanguageChangePage>(main);
			TestApp.Open<InformationPage>(main);
			TestApp.Open<WebSitePage>(main);
			Assert.False(App.IsZenvarelMaterialPage);
			TestApp.Open<CalculationTabbedPage>(main);
			Assert.True(App.IsCalculationPage);
			Assert.Null(main.FindByName<ListView>("listViewMenu").SelectedItem);
		}

		[Fact]
		public void BackButtonOnMaterialListAndUnitPageClosesTheApp()
		{
			var main = TestApp.Start();
			int closed = 0;
			// Exit is swapped for a counter so the back button does not end the test process, and
			// the finally block restores Environment.Exit even if a press throws.
			AndroidMethods.Exit = code => closed++;
			try
			{
				TestApp.Open<MaterialListPage>(main).SendBackButtonPressed();
				TestApp.Open<UnitPage>(main).SendBackButtonPressed();
			}
			finally
			{
				AndroidMethods.Exit = System.Environment.Exit;
			}
			Assert.Equal(2, closed);
		}

		[Fact]
		public void UnitSwitchesAreSavedAndReadBack()
		{
			var main = TestApp.Start();
			var units = TestApp.Open<UnitPage>(main);
			units.FindByName<Switch>("switchResult").IsToggled = true;
			units.FindByName<Switch>("switchMaterialDataUnit").IsToggled = true;

			var again = TestApp.Open<UnitPage>(main);
			Assert.True(again.FindByName<Switch>("switchResult").IsToggled);
			Assert.True(again.FindByName<Switch>("switchMaterialDataUnit").IsToggled);
			// The user input switch was not touched, so it keeps the metric value that Start
			// stored.
			Assert.False(again.FindByName<Switch>("switchUserinput").IsToggled);
		}
	}
}
