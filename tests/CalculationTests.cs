/*
 * Drives the calculation screen end to end. Each test starts a fresh App and types a fixed set of
 * inputs into the input tab through Calculate, then reads the result tab's labels by their XAML
 * names. The tabbed page holds the input page at child 1 and the result page at child 2. Typed
 * values land in the static CalculationTabbedPage.Userdata, and results are read only after the
 * result tab has been shown again. The tests cover metric and imperial display, range marking,
 * part-shape rules, printing, info pages, reset and imperial input conversion.
 */
using System.IO;
using System.Linq;
using RalneTix.Views;
using Xamarin.Forms;
using Xunit;

namespace RalneTix.Tests
{
	public class CalculationTests
	{
		/// <summary>
		/// Opens the calculation, takes the first material (ABS) and types the inputs of a flat part
		/// with a 40 mm screw.
		/// </summary>
		static CalculationTabbedPage Calculate(MainPage main, string shotWeight = "50", string part = null, string wallThickness = "3")
		{
			var calculation = TestApp.Open<CalculationTabbedPage>(main);
			var input = (UserinputSelectCalcPage)calculation.Children[1];
			// Makes the input tab current, as choosing it would, before any part button or entry
			// is touched.
			calculation.CurrentPage = input;
			// Null keeps the part shape the app starts with; otherwise the named part button is
			// clicked before the entries are filled.
			if (part != null)
				input.FindByName<Button>(part).SendClicked();
			input.FindByName<Entry>("etShotWeightFactor").Text = shotWeight;
			input.FindByName<Entry>("etProjectedArea").Text = "100";
			input.FindByName<Entry>("etFlowLengthWall").Text = "100";
			input.FindByName<Entry>("etFlowLengthBottom").Text = "50";
			input.FindByName<Entry>("etWallThicknessAverage").Text = wallThickness;
			input.FindByName<Entry>("etWallThicknessMaximum").Text = wallThickness;
			input.FindByName<Picker>("pickerScrewDiameter").SelectedItem = "40";
			input.FindByName<Entry>("etMeltTemperature").Text = "240";
			input.FindByName<Entry>("etMouldTemperature").Text = "60";
			input.FindByName<Entry>("etMaxDemouldingTemperature").Text = "90";
			// The result tab is read only after it has been shown again, so its labels reflect the
			// values typed above.
			calculation.CurrentPage = calculation.Children[2];
			TestApp.Show(calculation.CurrentPage);
			return calculation;
		}

		/// <summary>
		/// Reads a label of the result tab by its XAML name, taking the result page to be child 2.
		/// </summary>
		static string Result(CalculationTabbedPage calculation, string name)
		{
			return calculation.Children[2].FindByName<Label>(name).Text;
		}

		[Fact]
		public void ValidInputShowsMetricResults()
		{
			var calculation = Calculate(TestApp.Start());
			Assert.Equal("ABS", Result(calculation, "lbMaterial"));
			Assert.Equal("", Result(calculation, "lbMissing"));
			Assert.Equal("57 cm³", Result(calculation, "lbShotvolume"));
			Assert.Equal("40 mm", Result(calculation, "lbScrewDiameter"));
			// Worked check: 57 cm³ over the 12.57 cm² cross-section of a 40 mm screw is about 4.5
			// cm, shown as 45 mm. 45 / 40 gives 1.13 screw diameters, inside the one-to-three
			// range, so the text stays black.
			Assert.Equal("45 mm | 1.13 D", Result(calculation, "lbDosingStroke"));
			Assert.Equal(Color.Black, calculation.Children[2].FindByName<Label>("lbDosingStroke").TextColor);
			Assert.Equal("150 bar", Result(calculation, "lbFillingPressure"));
			// 0.5 m/s on a 40 mm screw is 0.5 / (π × 0.04) ≈ 3.98 rev/s, about 239 rpm.
			Assert.Equal("0.5 m/s | 239 rpm", Result(calculation, "lbScrewSpeed"));
			// Only the unit is checked here, because the value depends on the part shape, which
			// the part-shape test pins down; this text ends in a trailing space.
			Assert.EndsWith(" kN ", Result(calculation, "lbClampingForce"));
			Assert.Equal("21.8 s", Result(calculation, "lbCoolingTime"));
		}

		[Fact]
		public void ImperialResultSwitchShowsImperialResults()
		{
			var main = TestApp.Start();
			// Only the result switch is turned on, so inputs stay metric while the result tab
			// converts.
			TestApp.Open<UnitPage>(main).FindByName<Switch>("switchResult").IsToggled = true;
			var calculation = Calculate(main);
			Assert.Equal("1.57 inch", Result(calculation, "lbScrewDiameter"));
			Assert.Equal("1.78 inch | 1.13 D", Result(calculation, "lbDosingStroke"));
			// 150 bar × 14.5038 psi/bar gives 2175.57 psi, and 0.5 m/s × 3.28084 gives 1.64 fps,
			// while rpm has no unit and stays 239.
			Assert.Equal("2175.57 psi", Result(calculation, "lbFillingPressure"));
			Assert.Equal("1.64 fps | 239 rpm", Result(calculation, "lbScrewSpeed"));
			Assert.EndsWith(" US tons", Result(calculation, "lbClampingForce"));
		}

		[Fact]
		public void OutOfRangeEntryIsMarkedAndNamed()
		{
			// 6000 as shot weight is rejected: the entry turns red and the result tab lists the
			// field by its caption.
			var calculation = Calculate(TestApp.Start(), "6000");
			var entry = calculation.Children[1].FindByName<Entry>("etShotWeightFactor");
			Assert.Equal(Color.Red, entry.TextColor);
			Assert.Equal("Missing or invalid input: Shot weight", Result(calculation, "lbMissing"));
		}

		[Fact]
		public void InfoButtonsOpenInfoPagesAndPrintWritesTheSheet()
		{
			var calculation = Calculate(TestApp.Start());
			calculation.Children[1].FindByName<Button>("btShotweight").SendClicked();
			var info = Assert.IsType<InfoUserinputPage>(calculation.Navigation.NavigationStack.Last());
			Assert.Equal("Shot weight info", ((Model.InfoData)info.BindingContext).InfoHeaderTxt);
			calculation.Children[1].FindByName<Button>("btParts").SendClicked();
			var parts = Assert.IsType<InfoPartsPage>(calculation.Navigation.NavigationStack.Last());
			Assert.Equal("Thin flat parts", parts.FindByName<Label>("lbHeaderThinFlatPart").Text);
			Assert.Equal("Flat parts with wall thicknesses from 2 to 5 mm.", parts.FindByName<Label>("lbFlatPartTxt").Text);
			Assert.Equal("Deep parts such as cups, boxes and buckets with bottom and wall.", parts.FindByName<Label>("lbContainerTxt").Text);
			((IMenuItemController)calculation.Children[2].ToolbarItems[1]).Activate();
			Assert.IsType<InfoResultPage>(calculation.Navigation.NavigationStack.Last());

			// Toolbar item 0 of the result tab prints, writing the sheet as text into a RalneTix
			// subfolder of the tests' data folder.
			var print = calculation.Children[2].ToolbarItems[0];
			((IMenuItemController)print).Activate();
			string sheet = File.ReadAllText(Path.Combine(TestApp.DataHome, "RalneTix", "PrintSheet.txt"));
			Assert.Contains("ABS", sheet);
			Assert.Contains("Shot weight: 50 g", sheet);
			Assert.Contains("150 bar", sheet);
		}
	
		[Fact]
		public void PartShapeChoosesTheClampingForceRule()
		{
			Assert.Equal("295 kN", Result(Calculate(TestApp.Start(), part: "btRadioFlatThinPart", wallThickness: "1.5"), "lbClampingForce"));
			// Unlike the thin flat part result, the container result keeps a trailing space in its
			// text.
			Assert.Equal("775 kN ", Result(Calculate(TestApp.Start(), part: "btRadioContainer", wallThickness: "1"), "lbClampingForce"));
			// 6 mm falls outside the wall thickness range for technical parts, so both wall
			// thickness entries are reported and no clamping force is shown.
			var technical = Calculate(TestApp.Start(), part: "btRadioTechnicalPart", wallThickness: "6");
			Assert.Equal(" -", Result(technical, "lbClampingForce"));
			Assert.Equal("Missing or invalid input: Average wall thickness, Maximum wall thickness", Result(technical, "lbMissing"));

			// Thicknesses below and above the flat and technical tables give no range.
			var userdata = CalculationTabbedPage.Userdata;
			// Userdata is the static object the 6 mm run left with its average thickness marked
			// invalid; forcing the flag true makes the two direct calls below differ only by part
			// ID and thickness.
			userdata.WallthicknessAverageValid = true;
			userdata.MouldingPartID = 0;
			userdata.WallthicknessAverage = 1;
			Assert.Equal(" -", new Model.CalculationData(null, userdata).calcClampingForce());
			userdata.MouldingPartID = 2;
			userdata.WallthicknessAverage = 5.5;
			Assert.Equal(" -", new Model.CalculationData(null, userdata).calcClampingForce());
		}

		[Fact]
		public void DosingStrokeOutsideOneToThreeScrewDiametersIsMarked()
		{
			// 5 g is a tenth of the default 50 g, so the stroke is about 4.5 mm. It is shown
			// rounded as 5 mm, while 4.5 / 40 gives 0.11 D, below one diameter, so the label turns
			// red.
			var calculation = Calculate(TestApp.Start(), "5");
			Assert.Equal("5 mm | 0.11 D", Result(calculation, "lbDosingStroke"));
			Assert.Equal(Color.Red, calculation.Children[2].FindByName<Label>("lbDosingStroke").TextColor);
		}

		[Fact]
		public void ChosenCalculationAndResetDecideWhatIsMissing()
		{
			var calculation = Calculate(TestApp.Start());
			var input = calculation.Children[1];
			// With calculation index 1, only the shot weight is reported although the projected
			// area is cleared too, so that choice does not need the projected area.
			input.FindByName<Picker>("pickerCalc").SelectedIndex = 1;
			input.FindByName<Entry>("etShotWeightFactor").Text = "";
			input.FindByName<Entry>("etProjectedArea").Text = "";
			var result = calculation.Children[2];
			TestApp.Show(result);
			Assert.Equal("Missing or invalid input: Shot weight", result.FindByName<Label>("lbMissing").Text);

			((IMenuItemController)input.ToolbarItems[0]).Activate();
			// Toolbar item 0 of the input tab resets the calculation choice to index 0 and empties
			// the entries, so shot volume has no value and the missing list starts with the first
			// fields.
			Assert.Equal(0, input.FindByName<Picker>("pickerCalc").SelectedIndex);
			TestApp.Show(result);
			Assert.Equal(" -", result.FindByName<Label>("lbShotvolume").Text);
			Assert.StartsWith("Missing or invalid input: Shot weight, Projected area, Flow length", result.FindByName<Label>("lbMissing").Text);
		}

		[Fact]
		public void ImperialInputIsCheckedAndStoredInMetric()
		{
			// Start(true) makes input imperial as well: Userdata stores 1.76 oz × 28.35 ≈ 49.9 g
			// and 0.118 inch × 25.4 ≈ 3.0 mm.
			var calculation = Calculate(TestApp.Start(true), "1.76", wallThickness: "0.118");
			var input = calculation.Children[1];
			// 302 - 752 °F corresponds to 150 - 400 °C.
			Assert.Equal("302 - 752 °F", input.FindByName<Entry>("etMeltTemperature").Placeholder);
			// 464 °F is (464 − 32) / 1.8 = 240 °C in Userdata.
			input.FindByName<Entry>("etMeltTemperature").Text = "464";
			Assert.Equal(240, CalculationTabbedPage.Userdata.MeltTemperature, 1);
			Assert.Equal(49.9, CalculationTabbedPage.Userdata.ShotWeight, 1);
			Assert.Equal(3, CalculationTabbedPage.Userdata.WallthicknessAverage, 1);
			Assert.True(CalculationTabbedPage.Userdata.WallthicknessAverageValid);
			// 240 typed as °F is about 116 °C, under the 302 °F lower bound, so the entry is
			// marked red.
			input.FindByName<Entry>("etMeltTemperature").Text = "240";
			Assert.Equal(Color.Red, input.FindByName<Entry>("etMeltTemperature").TextColor);
			input.FindByName<Button>("btParts").SendClicked();
			var parts = (InfoPartsPage)calculation.Navigation.NavigationStack.Last();
			// Part limits are converted too: 1 mm and 2 mm divided by 25.4 give 0.040 inch and
			// 0.079 inch.
			Assert.Equal("Flat parts with wall thicknesses from 0.040 to 0.079 inch.", parts.FindByName<Label>("lbFlatThinPartTxt").Text);
		}
	}
}
