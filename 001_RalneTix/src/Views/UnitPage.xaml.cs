/*
 * Restores three unit switches from stored preferences when the page is built, and writes each
 * switch's new state back under its own key whenever it is toggled. Labels get localized text
 * after the view is created. Other code can read these preference keys through the App constants.
 * On Android, the back button first calls a platform service that closes the app.
 */
using Plugin.Settings;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalneTix.Views
{
    // Läuft wenn Seite aufgerufen wird
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UnitPage : ContentPage
    {
        public UnitPage()
        {
            // Must run first, because it creates the named switches and labels that the following
            // lines use.
            InitializeComponent();

            // A key that was never saved reads as false, so on first launch all three switches
            // start off.
            switchMaterialDataUnit.IsToggled = CrossSettings.Current.GetValueOrDefault(key: App.UserPrefSwitchMaterialData, defaultValue: false);
            switchUserinput.IsToggled = CrossSettings.Current.GetValueOrDefault(key: App.UserPrefSwitchUserinput, defaultValue: false);
            switchResult.IsToggled = CrossSettings.Current.GetValueOrDefault(key: App.UserPrefSwitchResult, defaultValue: false);

            lbHeader.Text = Resx.AppResources.UnitsHeader;
            lbMaterialDataImperial.Text = Resx.AppResources.UnitsMaterialData;
            lbUserinput.Text = Resx.AppResources.UnitsUserinput;
            lbResult.Text = Resx.AppResources.UnitsResult;
            
        }

        void SwitchMaterialData_Toggled(object sender, ToggledEventArgs e)
        {

            // The value saved always equals e.Value, the switch's new state.
            if (e.Value == false)
                CrossSettings.Current.AddOrUpdateValue(key: App.UserPrefSwitchMaterialData, value: false);
            else
                CrossSettings.Current.AddOrUpdateValue(key: App.UserPrefSwitchMaterialData, value: true);

        }

        void SwitchUserinput_Toggled(object sender, ToggledEventArgs e)
        {

            if (e.Value == false)
                CrossSettings.Current.AddOrUpdateValue(key: App.UserPrefSwitchUserinput, value: false);
            else
                CrossSettings.Current.AddOrUpdateValue(key: App.UserPrefSwitchUserinput, value: true);

        }

        void SwitchResult_Toggled(object sender, ToggledEventArgs e)
        {

            if (e.Value == false)
                CrossSettings.Current.AddOrUpdateValue(key: App.UserPrefSwitchResult, value: false);
            else
                CrossSettings.Current.AddOrUpdateValue(key: App.UserPrefSwitchResult, value: true);

        }

        // Backbutton in Klasse überschreiben -> schließt App auf Android
        protected override bool OnBackButtonPressed()
        {

            // Schließt die App komplett wenn Back Button gedrückt wird - Nur Android
            if (Device.RuntimePlatform == Device.Android)
            {
                // Close App
                var closeApp = DependencyService.Get<IAndroidMethods>();
                closeApp.CloseApp();
            }

            // On other platforms, or if CloseApp returns, the default back handling still runs and
            // its result is passed on.
            return base.OnBackButtonPressed();

        }
    }

}
