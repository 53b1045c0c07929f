using System;
using System.IO;
using System.Linq;
using Plugin.Settings;
using RalneTix.Droid;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RalneTix.Tests
{
	/// <summary>
	/// Starts the App as the head does, with the local application data folder in a temp dir, and
	/// shows pages as the platform would.
	/// </summary>
	static class TestApp
	{
		public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "ralnetix-tests-" + Guid.NewGuid().ToString("N"));

		static TestApp()
		{
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
			Program.Init();
		}

		/// <summary>
		/// A start in English with metric units.
		/// </summary>
		public static MainPage Start(bool imperial = false)
		{
			CrossSettings.Current.AddOrUpdateValue(App.IndexOfLanguage, 1);
			foreach (var key in new[] { App.UserPrefSwitchMaterialData, App.UserPrefSwitchUserinput, App.UserPrefSwitchResult })
				CrossSettings.Current.AddOrUpdateValue(key, imperial);
			var app = new App();
			Application.Current = app;
			return (MainPage)app.MainPage;
		}

		/// <summary>
		/// Chooses a sidebar entry as a tap would and shows its page.
		/// </summary>
		public static T Open<T>(MainPage main) where T : Page
		{
			var menu = main.FindByName<ListView>("listViewMenu");
			menu.SelectedItem = main.MenuItems.First(item => item.TargetType == typeof(T));
			var page = (T)((NavigationPage)main.Detail).CurrentPage;
			Show(page);
			return page;
		}

		/// <summary>
		/// Shows the page again, as when its tab is left and chosen again.
		/// </summary>
		public static void Show(Page page)
		{
			((IPageController)page).SendDisappearing();
			((IPageController)page).SendAppearing();
		}
	}
}
