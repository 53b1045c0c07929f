/*
 * Shows the fields of the MaterialData that MaterialListPage hands in as binding context, each as
 * a caption and a value. With App.UserPrefSwitchMaterialData on, the values are converted to
 * imperial units by ImperialConverter's string methods.
 */
using Plugin.Settings;
using RalneTix.Model;
using RalneTix.Resx;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalneTix.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class DetailMaterialPage : ContentPage
	{
		/// <summary>
		/// A single converter serves all imperial rows of this page. Its ToFahrenheit takes and
		/// returns strings, since the Fahrenheit helper passes its results straight into Range.
		/// </summary>
		readonly ImperialConverter converter = new ImperialConverter ();

		public DetailMaterialPage ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Runs each time MaterialListPage binds a material, and rebuilds every field row from
		/// scratch. Any other kind of binding context leaves the page as it was. The unit setting
		/// is read here, so a change to it shows up the next time a material is bound, not on a
		/// page that is already open.
		/// </summary>
		protected override void OnBindingContextChanged ()
		{
			base.OnBindingContextChanged ();
			var item = BindingContext as MaterialData;
			if (item == null)
				return;

			// If the setting was never saved, the default of false gives metric rows.
			bool imperial = CrossSettings.Current.GetValueOrDefault (App.UserPrefSwitchMaterialData, false);
			Title = item.PlasticMaterialShortSymbol;
			lbShortSymbol.Text = item.PlasticMaterialShortSymbol;
			lbLongTxt.Text = item.PlasticMaterialTxt;

			// Keep the two header labels, rebuild the field rows.
			while (stackFields.Children.Count > 2)
				stackFields.Children.RemoveAt (2);

			// The rows down to the melt flow rate are the same in both unit systems: stored
			// strings with at most a fixed unit text appended.
			AddField (AppResources.DetailManufacturer, item.Manufacturer);
			AddField (AppResources.DetailTradeName, item.TradeName);
			AddField (AppResources.DetailGrade, item.Grade);
			AddField (AppResources.DetailFillerContent, item.FillerContent);
			AddField (AppResources.DetailStructure, item.Structure);
			AddField (AppResources.DetailFlowLength, item.FlowLengthByWallThicknessRange);
			// For example, a minimum of "2" and a maximum of "4" give "2 - 4 h", while "4" and "4"
			// give "4 h".
			AddField (AppResources.DetailPreDryingPeriod, Range (item.PreDryingPeriodMin, item.PreDryingPeriodMax) + " h");
			AddField (AppResources.DetailDischargeFactor, item.DischargeFactor);
			AddField (AppResources.DetailShrinkage, item.ShrinkageInFlowDirectionTransversal + " %");
			AddField (AppResources.DetailHumidity, item.HumidityAbsorption + " %");
			AddField (AppResources.DetailMeltVolumeRate, item.MeltVolumeRate + " cm³/10 min");
			AddField (AppResources.DetailMeltFlowRate, item.MeltFlowRate + " g/10 min");

			// Converts every physical value and appends the imperial unit text. Temperatures that
			// have a minimum, a maximum and a default go through the Fahrenheit helper.
			if (imperial) {
				AddField (AppResources.DetailDensity, converter.ToOuncePerCubicInch (item.Density) + " oz/in³");
				AddField (AppResources.DetailGlassTransition, converter.ToFahrenheit (item.GlasTransitionOrMeltingTemperature) + " °F");
				AddField (AppResources.DetailVicat, converter.ToFahrenheit (item.VicatSofteningTemperature) + " °F");
				// One row holds both the viscosity and the melt temperature it was measured at,
				// joined by " / ".
				AddField (AppResources.DetailViscosity, converter.ToPoundFootSecond (item.ViscosityMeasuredAtShearRate) + " lb/(ft·s) / "
					+ converter.ToFahrenheit (item.ViscosityMeasuredAtMeltTemperature) + " °F");
				AddField (AppResources.DetailFlowFactor, converter.ToPoundForcePerSquareInch (item.FlowFactor) + " psi/in");
				AddField (AppResources.DetailMeltTemperature, Fahrenheit (item.MeltTemperatureMin, item.MeltTemperatureMax, item.MeltTempDefault));
				AddField (AppResources.DetailMouldTemperature, Fahrenheit (item.MouldTemperatureMin, item.MouldTemperatureMax, item.MouldTempDefault));
				AddField (AppResources.DetailScrewSpeed, converter.ToFeetPerSecond (item.MaxPeripheralScrewSpeed) + " ft/s");
				// Pre-drying temperature has no default, so both ends are converted first and then
				// joined by Range.
				AddField (AppResources.DetailPreDryingTemperature, Range (converter.ToFahrenheit (item.PreDryingTemperatureMin), converter.ToFahrenheit (item.PreDryingTemperatureMax)) + " °F");
				AddField (AppResources.DetailThermalDiffusivity, converter.ToSquareFootPerSecond (item.EffectiveThermalDiffusivity) + " ft²/s");
				AddField (AppResources.DetailDemouldingTemperature, Fahrenheit (item.MaxDemouldingTemperatureMin, item.MaxDemouldingTemperatureMax, item.MaxDemouldingTemperatureDefault));
				AddField (AppResources.DetailEnthalpy, converter.ToBritishThermalUnitPerPound (item.EnthalpyDifference) + " BTU/lb");
			} else {
				AddField (AppResources.DetailDensity, item.Density + " g/cm³");
				AddField (AppResources.DetailGlassTransition, item.GlasTransitionOrMeltingTemperature + " °C");
				AddField (AppResources.DetailVicat, item.VicatSofteningTemperature + " °C");
				AddField (AppResources.DetailViscosity, item.ViscosityMeasuredAtShearRate + " Pa·s / " + item.ViscosityMeasuredAtMeltTemperature + " °C");
				AddField (AppResources.DetailFlowFactor, item.FlowFactor + " bar/mm");
				// For example, "200", "280" and "240" give "200 - 280 (240) °C".
				AddField (AppResources.DetailMeltTemperature, Range (item.MeltTemperatureMin, item.MeltTemperatureMax) + " (" + item.MeltTempDefault + ") °C");
				AddField (AppResources.DetailMouldTemperature, Range (item.MouldTemperatureMin, item.MouldTemperatureMax) + " (" + item.MouldTempDefault + ") °C");
				AddField (AppResources.DetailScrewSpeed, item.MaxPeripheralScrewSpeed + " m/s");
				AddField (AppResources.DetailPreDryingTemperature, Range (item.PreDryingTemperatureMin, item.PreDryingTemperatureMax) + " °C");
				AddField (AppResources.DetailThermalDiffusivity, item.EffectiveThermalDiffusivity + " mm²/s");
				AddField (AppResources.DetailDemouldingTemperature, Range (item.MaxDemouldingTemperatureMin, item.MaxDemouldingTemperatureMax) + " (" + item.MaxDemouldingTemperatureDefault + ") °C");
				AddField (AppResources.DetailEnthalpy, item.EnthalpyDifference + " kJ/kg");
			}
		}

		/// <summary>
		/// Converts min, max and default separately and lays them out like the metric rows. Because
		/// Range compares the converted strings, equal ends collapse to one value only if they
		/// convert to the same text.
		/// </summary>
		string Fahrenheit (string min, string max, string standard)
		{
			return Range (converter.ToFahrenheit (min), converter.ToFahrenheit (max)) + " (" + converter.ToFahrenheit (standard) + ") °F";
		}

		/// <summary>
		/// Compares strings, not numbers. So "20" and "20.0" still give "20 - 20.0", and only
		/// identical text shows as a single value.
		/// </summary>
		static string Range (string min, string max)
		{
			return min == max ? min : min + " - " + max;
		}

		/// <summary>
		/// Appends a caption label and a value label after the two header labels. The 8-unit bottom
		/// margin on the value separates one pair from the next. Both fonts are looked up by key in
		/// the application's resources.
		/// </summary>
		void AddField (string caption, string value)
		{
			stackFields.Children.Add (new Label { Text = caption, FontFamily = (string)Application.Current.Resources ["CompanyFont-MD"], TextColor = Color.Black, FontSize = 16 });
			stackFields.Children.Add (new Label { Text = value, FontFamily = (string)Application.Current.Resources ["CompanyFont-LT"], TextColor = Color.Black, FontSize = 14, Margin = new Thickness (0, 0, 0, 8) });
		}
	}
}
