/*
 * Start of the head: does the host's part (platform, the head's services), creates the App and
 * prints the main page's title and its sidebar entries.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Headless;

namespace RalneTix.Droid
{
	public static class Program
	{
		/// <summary>
		/// What MainActivity does before LoadApplication: the platform and the head's services.
		/// </summary>
		public static void Init()
		{
			HeadlessForms.Init();
			DependencyService.Register<ISQLite, SQLite_Android>();
			DependencyService.Register<ILocalize, Localize>();
			DependencyService.Register<IAndroidMethods, AndroidMethods>();
			DependencyService.Register<IPrintService, PrintService>();
		}

		public static void Main(string[] args)
		{
			Init();
			var app = new App();
			Application.Current = app;
			var mainPage = (MainPage)app.MainPage;
			Console.WriteLine(mainPage.Master.Title);
			foreach (var item in mainPage.MenuItems)
				Console.WriteLine(" - " + item.Title);
		}
	}
}
