/*
 * Constructor and validator set-up of UserinputSelectCalcPage: labels and picker items from
 * AppResources, calculations in the order of the Calculation enum, the screw diameters in mm, the
 * flat part as the first shape, and the allowed ranges of the other entries in the unit system
 * of the App.UserPrefSwitchUserinput setting.
 */
using RalneTix.Behaviors;
using RalneTix.Resx;
using Plugin.Settings;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalneTix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class UserinputSelectCalcPage
    {
        /// <summary>
        /// Diameters in mm, kept as the picker's item strings. The first one, "18", is preselected
        /// by the constructor.
        /// </summary>
        static readonly string[] screwDiameters = { "18", "22", "25", "30", "35", "40", "45", "50", "55", "60", "70", "80" };

        public UserinputSelectCalcPage()
        {
            InitializeComponent();
            tbReset.Text = AppResources.Reset;
            lbShotWeight.Text = AppResources.ShotWeight;
            lbProjectedArea.Text = AppResources.ProjectedArea;
            lbFlowLengthWall.Text = AppResources.FlowLengthBottomWall;
            lbFlowLengthBottom.Text = AppResources.FlowLengthBottom;
            lbWallThicknessAverage.Text = AppResources.WallthicknessAverage;
            lbWallThicknessMaximum.Text = AppResources.WallthicknessMaximum;
            lbScrewDiameter.Text = AppResources.ScrewDiameter;
            lbMeltTemperaturer.Text = AppResources.MeltTemperature;
            lbMouldTemperature.Text = AppResources.MouldTemperature;
            lbMaxDemouldingTemperature.Text = AppResources.DemouldingTemperature;
            lbRadioFlatPart.Text = AppResources.FlatPartsInfo;
            lbRadioFlatThinPart.Text = AppResources.FlatThinInfo;
            lbRadioTechnicalPart.Text = AppResources.TechnicalInfo;
            lbRadioContainer.Text = AppResources.ContainersInfo;

            // These must stay in the order of the Calculation enum, because ResultPage casts
            // SelectedIndex to it.
            pickerCalc.Items.Add(AppResources.CalcZenvarelE);
            pickerCalc.Items.Add(AppResources.CalcShotVolumeFillTime);
            pickerCalc.Items.Add(AppResources.CalcShearRate);
            pickerCalc.Items.Add(AppResources.CalcShearStress);
            pickerCalc.Items.Add(AppResources.CalcSkinTemperatureRise);
            pickerCalc.Items.Add(AppResources.CalcScrewFrictionalPower);
            foreach (string diameter in screwDiameters)
                pickerScrewDiameter.Items.Add(diameter);

            // Ranges are fixed once, when the page is built, from the user input unit setting. The
            // sidebar builds a new calculation page each time it is chosen, so a changed setting
            // applies there.
            if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchUserinput, false))
            {
                // The imperial bounds are the metric ones converted and rounded. For example, 1 g
                // ≈ 0.035 oz becomes 0.04, 5000 g ≈ 176 oz, and 5000 cm² ≈ 775 inch².
                SetValidatorValues(etShotWeightFactor, ValidatorShotweight, 0.04, 176, "oz");
                SetValidatorValues(etProjectedArea, ValidatorProjectedArea, 0.16, 775, "inch²");
                // 1 mm ≈ 0.0394 inch is rounded to 0.04, and 1000 mm ≈ 39.37 inch to 39.4.
                SetValidatorValues(etFlowLengthWall, ValidatorFlowLengthWall, 0.04, 39.4, AppResources.UserinputImperialInch);
                SetValidatorValues(etFlowLengthBottom, ValidatorFlowLengthBottom, 0.04, 39.4, AppResources.UserinputImperialInch);
                // Temperatures convert exactly: 150–400 °C is 302–752 °F, 10–200 °C is 50–392 °F,
                // and 30–250 °C is 86–482 °F.
                SetValidatorValues(etMeltTemperature, ValidatorMeltTemperature, 302, 752, "°F");
                SetValidatorValues(etMouldTemperature, ValidatorMouldTemperature, 50, 392, "°F");
                SetValidatorValues(etMaxDemouldingTemperature, ValidatorDeMouldTemperature, 86, 482, "°F");
            }
            else
            {
                SetValidatorValues(etShotWeightFactor, ValidatorShotweight, 1, 5000, "g");
                SetValidatorValues(etProjectedArea, ValidatorProjectedArea, 1, 5000, "cm²");
                SetValidatorValues(etFlowLengthWall, ValidatorFlowLengthWall, 1, 1000, AppResources.UserinputMetricMM);
                SetValidatorValues(etFlowLengthBottom, ValidatorFlowLengthBottom, 1, 1000, AppResources.UserinputMetricMM);
                SetValidatorValues(etMeltTemperature, ValidatorMeltTemperature, 150, 400, "°C");
                SetValidatorValues(etMouldTemperature, ValidatorMouldTemperature, 10, 200, "°C");
                SetValidatorValues(etMaxDemouldingTemperature, ValidatorDeMouldTemperature, 30, 250, "°C");
            }

            // Flat part, the first shape, is the starting selection.
            SetRadioButtonSelected(btRadioFlatPart);
            // Index 0 is the full Zenvarel_E_Calc, which makes ResultPage check every input.
            pickerCalc.SelectedIndex = 0;
            pickerScrewDiameter.SelectedIndex = 0;
        }

        /// <summary>
        /// Sets the inclusive range of an entry's validator and shows it as the entry's
        /// placeholder, for example "2 - 5 mm".
        /// </summary>
        void SetValidatorValues(Entry entry, NumberValidatorBehavior validator, double min, double max, string unit)
        {
            // Both bounds are inclusive. The placeholder uses the same numbers, so the shown range
            // and the checked range cannot drift apart.
            validator.Minimum = min;
            validator.Maximum = max;
            // The doubles are formatted in the current culture, so 0.04 shows as "0,04" under a
            // culture that uses a decimal comma, for example in "0,04 - 176 oz".
            entry.Placeholder = min + " - " + max + " " + unit;
        }
    }
}
