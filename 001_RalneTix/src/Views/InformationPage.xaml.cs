/*
 * Builds the about page, then replaces the XAML's default label texts with localized resource
 * strings.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using RalneTix.Resx;


namespace RalneTix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationPage : ContentPage
    {
        public InformationPage()
        {
            // Must come first; it creates the named labels assigned below.
            InitializeComponent();

            //Setting textss
            lbHeader.Text = AppResources.CalculatorForInjectionMoulders;
            lbMaterialIno.Text = AppResources.Agreement;
            lbCopyright.Text = AppResources.Copyright;
        }
    }
}
