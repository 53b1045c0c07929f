/*
 * Third tab of the calculation. Each time it appears it computes the results of CalculationData
 * for the material chosen on the first tab and the shared Userdata, in the unit system of the
 * App.UserPrefSwitchResult setting, and names the material or the inputs that the chosen
 * calculation still needs. The info button opens InfoResultPage, the print button hands the
 * values to the platform's IPrintService.
 */
using System;
using System.Collections.Generic;
using Plugin.Settings;
using RalneTix.Model;
using RalneTix.Resx;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalneTix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResultPage : ContentPage
    {
        /// <summary>
        /// Sets the fixed texts once, in the culture that is current when the calculation page is
        /// built.
        /// </summary>
        public ResultPage()
        {
            InitializeComponent();
            tbPrint.Text = AppResources.Print;
            lbHeaderShotvolume.Text = AppResources.ShotVolumeInfoTitle;
            lbHeaderScrewDiameter.Text = AppResources.ScrewDiameter;
            lbHeaderDosingStroke.Text = AppResources.DosingStroke;
            lbHeaderFillingPressure.Text = AppResources.FillingPressureInfoTitle;
            lbHeaderClampingForce.Text = AppResources.ClampingForceInfoTitle;
            lbHeaderCoolingTime.Text = AppResources.CoolingTimeInfoTitle;
            lbHeaderScrewSpeed.Text = AppResources.ScrewSpeedInfoTitle;
        }

        /// <summary>
        /// Read on each use, so a material chosen on the first tab is seen here. It is null when no
        /// material is chosen or when this page is not a child of CalculationTabbedPage.
        /// </summary>
        MaterialData SelectedMaterial => (Parent as CalculationTabbedPage)?.SelectedData;

        /// <summary>
        /// Recomputes each time the tab appears. There is no change event between the tabs, so
        /// results reflect the latest material and inputs only at that moment.
        /// </summary>
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // A new CalculationData is built from the current material and the shared Userdata on
            // every appearance.
            var calculation = new CalculationData(SelectedMaterial, CalculationTabbedPage.Userdata);

            // Empty when no material is chosen. The print button passes this label's text on as
            // the material name.
            lbMaterial.Text = SelectedMaterial?.PlasticMaterialShortSymbol ?? "";
            lbShotvolume.Text = calculation.CalcShotvolume();
            lbScrewDiameter.Text = calculation.GetScrewdiameterInfo(1);
            lbDosingStroke.Text = calculation.CalcDosingStroke();
            // The dosing stroke turns red when the shared input data marks the shot length as
            // invalid.
            lbDosingStroke.TextColor = CalculationTabbedPage.Userdata.ShotLenghtValid ? Color.Black : Color.Red;
            lbFillingPressure.Text = calculation.CalcFillingPressure(true);
            lbClampingForce.Text = calculation.calcClampingForce();
            lbCoolingTime.Text = calculation.CalcCoolingTime();
            lbScrewSpeed.Text = calculation.CalcScrewSpeed();
            lbMissing.Text = GetMissingText();
        }

        /// <summary>
        /// Lists the material when none is chosen and each input that the chosen calculation shows
        /// on the user input page but that holds no valid value.
        /// </summary>
        string GetMissingText()
        {
            UserinputData data = CalculationTabbedPage.Userdata;
            var missing = new List<string>();
            if (SelectedMaterial == null)
                missing.Add(AppResources.ResultMissingMaterial);

            // Casts the picker index to the enum. This works only while the picker items are added
            // in the enum's order, as the page's setup does.
            var calc = (Calculation)data.PickerSelectedCalcIndex;
            // The full calculation checks every input below. Screw_Frictional_Power matches no
            // condition, so for it only the material can be listed.
            bool all = calc == Calculation.Zenvarel_E_Calc;
            bool container = data.MouldingPartID == (int)MouldingParts.Container;
            bool thin = data.MouldingPartID == (int)MouldingParts.Flat_Thin_Part;
            var inputs = new List<string>();
            if ((all || calc == Calculation.Shot_Volume_and_Fill_Time) && !data.ShotWeightValid)
                inputs.Add(AppResources.ShotWeight);
            if ((all || calc == Calculation.Shear_Stress) && !data.ProjectedAreaValid)
                inputs.Add(AppResources.ProjectedArea);
            // Shear stress needs this length only for thin flat parts and containers. For example,
            // Shear_Stress with Technical_Part and no flow length does not list it.
            if ((all || calc == Calculation.Shear_Rate_at_Flow_End || (calc == Calculation.Shear_Stress && (thin || container))) && !data.FlowLengthBottomAndWallValid)
                inputs.Add(AppResources.FlowLengthBottomWall);
            // The bottom flow length is asked for only when the chosen shape is a container.
            if ((all || calc == Calculation.Shear_Stress) && container && !data.FlowLengthBottomValid)
                inputs.Add(AppResources.FlowLengthBottom);
            if ((all || calc == Calculation.Shear_Rate_at_Flow_End || calc == Calculation.Shear_Stress) && !data.WallthicknessAverageValid)
                inputs.Add(AppResources.WallthicknessAverage);
            if ((all || calc == Calculation.Skin_Temperature_Rise_due_to_Shear) && !data.WallthicknessMaximumValid)
                inputs.Add(AppResources.WallthicknessMaximum);
            // Skin temperature rise needs all three temperatures.
            if (all || calc == Calculation.Skin_Temperature_Rise_due_to_Shear)
            {
                if (!data.MeltTemperatureValid)
                    inputs.Add(AppResources.MeltTemperature);
                if (!data.MouldTemperatureValid)
                    inputs.Add(AppResources.MouldTemperature);
                if (!data.DeMouldingTemperatureValid)
                    inputs.Add(AppResources.DemouldingTemperature);
            }
            // All missing inputs are joined into one line, such as "<ResultMissingInput>:
            // <ShotWeight>, <ProjectedArea>". The material line and the input line are separated
            // by a newline, and the result is empty when nothing is missing.
            if (inputs.Count > 0)
                missing.Add(AppResources.ResultMissingInput + ": " + string.Join(", ", inputs));
            return string.Join("\n", missing);
        }

        async void OnInfoClicked(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new InfoResultPage());
        }

        /// <summary>
        /// The unit flag is the inverse of App.UserPrefSwitchResult, so an unsaved setting prints
        /// metric. The results come from the labels, so they are the values from the page's last
        /// appearance.
        /// </summary>
        async void OnPrintClicked(object sender, EventArgs e)
        {
            bool isMetric = !CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false);
            await DependencyService.Get<IPrintService>().PrintUWPAsync(isMetric, CalculationTabbedPage.Userdata, lbMaterial.Text, lbShotvolume.Text, lbDosingStroke.Text,
                lbFillingPressure.Text, lbClampingForce.Text, lbCoolingTime.Text, lbScrewSpeed.Text);
        }
    }
}
