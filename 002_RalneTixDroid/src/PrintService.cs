/*
 * This machine has no printer: the print sheet is written to a text file in the user's local
 * application data folder, and its path is printed.
 */
using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using RalneTix.Model;
using RalneTix.Resx;

namespace RalneTix.Droid
{
	/// <summary>
	/// Writes the print sheet as a text file instead of sending it to a printer.
	/// </summary>
	public class PrintService : IPrintService
	{
		/// <summary>
		/// The sheet is laid out as a header line with the material, a blank line, the user inputs,
		/// another blank line, then the results. Inputs are written as stored in userdata, whether
		/// valid or not, and only their unit text depends on isMetric.
		/// </summary>
		public Task PrintUWPAsync(bool isMetric, UserinputData userdata, string selectedPlastic, string shotVolume, string shotLength, string fillingPressure,
								  string clampingForce, string coolingTime, string screwSpeed)
		{
			// Unit suffixes shared by all length and all temperature rows.
			string length = isMetric ? " mm" : " inch", temperature = isMetric ? " °C" : " °F";
			var sheet = new StringBuilder();
			sheet.AppendLine(AppResources.Print + " - " + selectedPlastic);
			sheet.AppendLine();
			sheet.AppendLine(AppResources.ShotWeight + ": " + userdata.ShotWeight + (isMetric ? " g" : " oz"));
			sheet.AppendLine(AppResources.ProjectedArea + ": " + userdata.ProjectedArea + (isMetric ? " cm²" : " inch²"));
			sheet.AppendLine(AppResources.FlowLengthBottomWall + ": " + userdata.FlowLengthBottomAndWall + length);
			sheet.AppendLine(AppResources.FlowLengthBottom + ": " + userdata.FlowLengthBottom + length);
			sheet.AppendLine(AppResources.WallthicknessAverage + ": " + userdata.WallthicknessAverage + length);
			sheet.AppendLine(AppResources.WallthicknessMaximum + ": " + userdata.WallthicknessMaximum + length);
			sheet.AppendLine(AppResources.ScrewDiameter + ": " + userdata.ScrewDiameter + length);
			sheet.AppendLine(AppResources.MeltTemperature + ": " + userdata.MeltTemperature + temperature);
			sheet.AppendLine(AppResources.MouldTemperature + ": " + userdata.MouldTemperature + temperature);
			sheet.AppendLine(AppResources.DemouldingTemperature + ": " + userdata.DeMouldingTemperature + temperature);
			sheet.AppendLine();
			// Results arrive already formatted by ResultPage and are written as received, with no
			// unit added.
			sheet.AppendLine(AppResources.ShotVolumeInfoTitle + ": " + shotVolume);
			sheet.AppendLine(AppResources.DosingStroke + ": " + shotLength);
			sheet.AppendLine(AppResources.FillingPressureInfoTitle + ": " + fillingPressure);
			sheet.AppendLine(AppResources.ClampingForceInfoTitle + ": " + clampingForce);
			sheet.AppendLine(AppResources.CoolingTimeInfoTitle + ": " + coolingTime);
			sheet.AppendLine(AppResources.ScrewSpeedInfoTitle + ": " + screwSpeed);

			// CreateDirectory does nothing if the folder already exists, so later prints do not
			// fail.
			string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RalneTix");
			Directory.CreateDirectory(folder);
			string path = Path.Combine(folder, "PrintSheet.txt");
			// Overwrites any previous sheet, so only the latest print is kept. The text is written
			// as UTF-8, so °, ² and ³ survive.
			File.WriteAllText(path, sheet.ToString());
			Console.WriteLine(path);
			// All work is done synchronously before returning, so the awaiting caller resumes at
			// once.
			return Task.CompletedTask;
		}
	}
}
