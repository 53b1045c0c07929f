/*
 * Mutable holder for the values a user enters for a calculation, plus one validity flag per value.
 * Every number starts at 0 and every flag at false, and CalculationData reads 0 as not entered.
 */
namespace RalneTix.Model
{
	public class UserinputData
	{
		public UserinputData()
		{
			PickerSelectedCalcIndex = 0;
			MouldingPartID = 0;
			ShotWeight = 0.0;
			ProjectedArea = 0.0;
			FlowLengthBottomAndWall = 0.0;
			WallthicknessAverage = 0.0;
			WallthicknessMaximum = 0.0;
			ScrewDiameter = 0.0;
			MeltTemperature = 0.0;
			MouldTemperature = 0.0;
			DeMouldingTemperature = 0.0;

			ShotWeightValid = false;
			ShotLenghtValid = false;
			ProjectedAreaValid = false;
			FlowLengthBottomAndWallValid = false;
			WallthicknessAverageValid = false;
			WallthicknessMaximumValid = false;
			ScrewDiameterValid = false;
			MeltTemperatureValid = false;
			MouldTemperatureValid = false;
			DeMouldingTemperatureValid = false;

		}

		public int PickerSelectedCalcIndex { get; set; }

		/// <summary>
		/// Selects the clamping-force method in CalculationData: 0 and 2 use the lookup tables,
		/// while 1 and 3 use the filling pressure.
		/// </summary>
		public int MouldingPartID { get; set; }

		public double ShotWeight { get; set; }

		public double ProjectedArea { get; set; }

		public double FlowLengthBottomAndWall { get; set; }

		public double FlowLengthBottom { get; set; }

		public double WallthicknessAverage { get; set; }

		public double WallthicknessMaximum { get; set; }

		public double ScrewDiameter { get; set; }

		public double MeltTemperature { get; set; }

		public double MouldTemperature { get; set; }

		public double DeMouldingTemperature { get; set; }

		public bool ShotWeightValid { get; set; }

		/// <summary>
		/// Written by CalculationData.CalcDosingStroke: true when the stroke lies between 1 and 3
		/// screw diameters.
		/// </summary>
		public bool ShotLenghtValid { get; set; }

		public bool ProjectedAreaValid { get; set; }

		public bool FlowLengthBottomAndWallValid { get; set; }

		public bool FlowLengthBottomValid { get; set; }

		public bool WallthicknessAverageValid { get; set; }

		public bool WallthicknessMaximumValid { get; set; }

		public bool ScrewDiameterValid { get; set; }

		public bool MeltTemperatureValid { get; set; }

		public bool MouldTemperatureValid { get; set; }

		public bool DeMouldingTemperatureValid { get; set; }

	}
}
