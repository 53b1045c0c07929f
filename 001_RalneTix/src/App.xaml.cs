/*
 * The application: holds the settings keys, the shared material database and the page mode
 * flags, applies the saved language at start and shows the main page.
 */
using System;
using RalneTix.DataBase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace RalneTix
{
	public partial class App : Application
	{
		public const string UserPrefSwitchMaterialData = "UserPrefSwitchMaterialData";
		public const string UserPrefSwitchUserinput = "UserPrefSwitchUserinput";
		public const string UserPrefSwitchResult = "UserPrefSwitchResult";
		public const string IndexOfLanguage = "IndexOfLanguage";

		static readonly Lazy<ZenvarelMaterialDataBase> database = new Lazy<ZenvarelMaterialDataBase>(() => new ZenvarelMaterialDataBase());

		public static ZenvarelMaterialDataBase DatabaseZenvarel => database.Value;

		/// <summary>
		/// Set by the main page's sidebar: the material list acts as a picker inside the
		/// calculation tabs or as the stand-alone database page.
		/// </summary>
		public static bool IsCalculationPage { get; set; }
		public static bool IsZenvarelMaterialPage { get; set; }
		public static bool IsUserinputPageIsLoadFirst { get; set; }

		public App()
		{
			InitializeComponent();
			DependencyService.Get<ILocalize>().SetLocale();
			MainPage = new MainPage();
		}
	}
}
