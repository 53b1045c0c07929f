/*
 * Fills each header and body label on the result-info page with a localized resource string at
 * construction. This replaces the English placeholder text written in the XAML, so the page shows
 * the current culture's wording.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;



namespace RalneTix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoResultPage : ContentPage
    {
        public InfoResultPage()
        {
            // This call must come first because it loads the XAML and creates the named label
            // fields; assigning any label before it would dereference null.
            InitializeComponent();

            lbHeaderShotvolume.Text = Resx.AppResources.ShotVolumeInfoTitle;
            lbShotvolumeTxt.Text = Resx.AppResources.ShotVolumeInfoTXT;
            lbHeaderFillingPressure.Text = Resx.AppResources.FillingPressureInfoTitle;
            lbFillingPressureTxt.Text = Resx.AppResources.ResultInfoFillingPressureTxt;

            lbHeaderClampingForce.Text = Resx.AppResources.ClampingForceInfoTitle;
            lbClampingForceTxt.Text = Resx.AppResources.ClampingForceInfoTXT;
            lbHeaderCoolingTime.Text = Resx.AppResources.CoolingTimeInfoTitle;
            lbCoolingTimeTxt.Text = Resx.AppResources.CoolingTimeInfoTXT;

            // The screw-speed title label is named lbScrewSpeed, without the Header prefix that
            // the other title labels use.
            lbScrewSpeed.Text = Resx.AppResources.ScrewSpeedInfoTitle;
            lbScrewSpeedTxt.Text = Resx.AppResources.ScrewSpeedInfoTXT;
        }
    }
}
