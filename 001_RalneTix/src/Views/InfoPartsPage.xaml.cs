/*
 * Fills the part-category info page's labels with localized headings and descriptions, replacing
 * the XAML placeholder text. For the flat and thin flat categories it picks imperial or metric
 * description text from a saved boolean preference, read once when the page is built.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace RalneTix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InfoPartsPage : ContentPage
    {
        public InfoPartsPage()
        {
            // Must run first: it creates the named labels that the following lines write to.
            InitializeComponent();
            lbHeaderFlatPart.Text = Resx.AppResources.FlatPartsInfo;
            lbHeaderThinFlatPart.Text = Resx.AppResources.FlatThinInfo;

            // A missing setting counts as false, so metric text shows until the preference is
            // saved as true; changing it later does not update an already built page.
            if(CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchUserinput, false) == true)
            {
                lbFlatPartTxt.Text = Resx.AppResources.FlatPartsInfoTXTImperial;
                lbFlatThinPartTxt.Text = Resx.AppResources.FlatThinInfoTXTImperial;
            }
            else
            {
                lbFlatPartTxt.Text = Resx.AppResources.FlatPartsInfoTXTMetric;
                lbFlatThinPartTxt.Text = Resx.AppResources.FlatThinInfoTXTMetric;
            }

            
            // Technical and container descriptions have one text each and ignore the unit
            // preference.
            lbHeaderTechnicalParts.Text = Resx.AppResources.TechnicalInfo;
            lbTechnicalPartsTxt.Text = Resx.AppResources.TechnicalInfoTXT;

            lbHeaderContainerPart.Text = Resx.AppResources.ContainersInfo;
            lbContainerTxt.Text = Resx.AppResources.ContainersInfoTXT;
        }
    }
}
