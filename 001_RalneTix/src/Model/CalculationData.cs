/*
 * Turns the selected material record and the user's part and machine inputs into display strings
 * for each set-up result. It falls back to " -" when a required input is zero or missing. Material
 * values arrive as strings and are parsed with the invariant culture, while user inputs are
 * already doubles. The result methods read the shared CrossSettings flag App.UserPrefSwitchResult
 * on each call and, when it is set, pass their numbers through ImperialConverter. Clamping force
 * branches on MouldingPartID: two cases interpolate a reaction value from small lookup tables, and
 * the other two parse back the unformatted filling-pressure result. CalcDosingStroke also writes
 * ShotLenghtValid into the static CalculationTabbedPage.Userdata.
 */
using RalneTix.Views;
using RalneTix.Resx;
using System;
using Plugin.Settings;
using System.Collections.Generic;
using System.Globalization;

namespace RalneTix.Model
{
	public class CalculationData
	{
		#region Definitions

		/// <summary>
		/// Selected material record, checked for null by each calculation that reads it; its
		/// numeric fields are strings parsed on every call.
		/// </summary>
		MaterialData materialData;
		/// <summary>
		/// Part and machine inputs, where 0.0 counts as not entered; it is dereferenced without a
		/// null check, so the constructor argument must be non-null.
		/// </summary>
		UserinputData userinput;

		ImperialConverter converter;
		/// <summary>
		/// Last reaction values interpolated by calcClampingForceMin and calcClampingForceMax; they
		/// are instance state, overwritten on each call for MouldingPartID 0 or 2.
		/// </summary>
		double mould_reaction_min;
		double mould_reaction_max;

		/// <summary>
		/// Lookup for MouldingPartID 0: thickness points with matching lower and upper reaction
		/// values. Each row is constant, so any thickness from 2.0 to 5.0 interpolates to 200 for
		/// the minimum and 350 for the maximum.
		/// </summary>
		double[] flat_parts_mm = new double[] { 2.0, 2.5, 5.0 };
		double[] flat_parts_min = new double[] { 200.0, 200.0, 200.0 };
		double[] flat_parts_max = new double[] { 350.0, 350.0, 350.0 };

		/// <summary>
		/// Same layout for MouldingPartID 2, giving 450 and 600 across 1.5 to 5.0.
		/// </summary>
		double[] tech_parts_mm = new double[] { 1.5, 3.0, 5.0 };
		double[] tech_parts_min = new double[] { 450.0, 450.0, 450.0 };
		double[] tech_parts_max = new double[] { 600.0, 600.0, 600.0 };

		#endregion

		#region Constructors

		public CalculationData(MaterialData materialData, UserinputData userinput)
		{
			this.materialData = materialData;
			this.userinput = userinput;
			converter = new ImperialConverter();
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Divides ShotWeight by the parsed discharge factor: 50 / 0.8 = 62.5 is shown as "63 cm³"
		/// after rounding up, or as "3.81 inch³" in imperial mode.
		/// </summary>
		public string CalcShotvolume()
		{
			if (materialData != null && materialData.DischargeFactor != null && userinput.ShotWeight != 0.0)
			{
				double tempValue;
				double.TryParse(materialData.DischargeFactor,
									NumberStyles.Number, CultureInfo.InvariantCulture,
									out tempValue);

				// TryParse leaves 0 on failure, so an unparsable factor also ends in " -" and the
				// division by zero is never reached.
				if (tempValue != 0.0)
				{
					double result = Math.Round(((userinput.ShotWeight) / tempValue), 2);
					if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
					{
						return converter.ToCubicInch(result).ToString() + " inch³";
					}
					else
					{
						return Math.Ceiling(result).ToString() + " cm³";
					}
				}
			}
			return " -";
		}

		/// <summary>
		/// displaySettings 0 prefixes the localised label, with any trailing '|' trimmed; any other
		/// value gives the bare number with its unit.
		/// </summary>
		public string GetScrewdiameterInfo(int displaySettings)
		{
			if (userinput.ScrewDiameter != 0.0)
			{
				if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
				{
					if (displaySettings == 0)
					{
						return AppResources.ScrewDiameter.TrimEnd('|') + ": " + converter.ToInch(userinput.ScrewDiameter.ToString()) + " inch";
					}
					else
					{
						return converter.ToInch(userinput.ScrewDiameter.ToString()) + " inch";
					}
				}
				else
				{
					if (displaySettings == 0)
					{
						return AppResources.ScrewDiameter.TrimEnd('|') + ": " + userinput.ScrewDiameter.ToString() + " mm";
					}
					else
					{
						return userinput.ScrewDiameter.ToString() + " mm";
					}
				}
			}
			return " -";
		}

		/// <summary>
		/// Converts the shot volume into a screw stroke. Example: weight 50 and factor 0.8 give
		/// 62500; a 40 mm screw has area π·40²/4 ≈ 1256.64, so the stroke is 49.74, shown as 50 mm,
		/// and 49.74 / 40 = 1.24 D.
		/// </summary>
		public string CalcDosingStroke()
		{
			if (materialData != null && materialData.DischargeFactor != null && userinput.ScrewDiameter != 0.0 && userinput.ShotWeight != 0.0)
			{
				double StrokeResult = 0.0;
				double result;
				double.TryParse(materialData.DischargeFactor,
									NumberStyles.Number, CultureInfo.InvariantCulture,
									out result);

				if (result != 0.0)
				{
					StrokeResult = Math.Round(((userinput.ShotWeight) / result * 1000), 2);
				}
				else
				{
					return " -";
				}

				double ScrewArea = userinput.ScrewDiameter * userinput.ScrewDiameter * Math.PI / 4;

				double ShotLenght = Math.Round((StrokeResult / ScrewArea), 2);

				double RelativeLength = Math.Round(((ShotLenght) / (userinput.ScrewDiameter)), 2);

				// A stroke outside 1 to 3 screw diameters clears ShotLenghtValid on the shared
				// static page data. This write happens on every successful call, so the flag
				// follows the latest inputs.
				if (RelativeLength < 1.0 || RelativeLength > 3.0)
				{
					CalculationTabbedPage.Userdata.ShotLenghtValid = false;
				}
				else
				{
					CalculationTabbedPage.Userdata.ShotLenghtValid = true;
				}

				if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
				{
					return converter.ToInch(ShotLenght.ToString()) + " inch" + " | " + RelativeLength.ToString() + " D";
				}
				else
				{
					return Math.Round(StrokeResult / ScrewArea, 0).ToString() + " mm" + " | " + RelativeLength.ToString() + " D";
				}
			}
			return " -";
		}

		public string CalcCoolingTime()
		{
			if (materialData != null && materialData.EffectiveThermalDiffusivity != null && userinput.WallthicknessMaximum != 0.0 && userinput.MeltTemperature != 0.0 && userinput.MouldTemperature != 0.0 && userinput.DeMouldingTemperature != 0.0)
			{
				double tempValue;
				double.TryParse(materialData.EffectiveThermalDiffusivity,
									NumberStyles.Number, CultureInfo.InvariantCulture,
									out tempValue);

				// Cooling time of a plate wall: WallthicknessMaximum squared divided by π² times the
				// diffusivity, multiplied by the natural log of 4/π times (melt − mould) /
				// (demoulding − mould). The same formula and seconds unit apply in both unit
				// modes.
				var CoolingResult = Math.Pow(userinput.WallthicknessMaximum, 2) / (Math.PI * Math.PI * tempValue) * Math.Log(4 / Math.PI * (userinput.MeltTemperature - userinput.MouldTemperature) / (userinput.DeMouldingTemperature - userinput.MouldTemperature));

				// When the two temperature differences have opposite signs the log argument is
				// negative; Math.Log then yields NaN and " -" is returned instead.
				if (!Double.IsNaN(CoolingResult))
				{
					return Math.Round(CoolingResult, 1).ToString() + " s";
				}
			}
			return " -";
		}

		public string CalcScrewSpeed()
		{
			if (materialData != null && materialData.MaxPeripheralScrewSpeed != null && userinput.ScrewDiameter != 0.0)
			{
				double tempValue;
				double.TryParse(materialData.MaxPeripheralScrewSpeed,
									NumberStyles.Number, CultureInfo.InvariantCulture,
									out tempValue);

				// Revolutions per minute from peripheral speed, where the factor 1000 matches a
				// diameter in millimetres. Example: speed 0.5 and diameter 40 give 60·0.5 / (π·40)
				// · 1000 ≈ 238.7, shown as 239.
				double calculate = Math.Round(60 * tempValue / (Math.PI * userinput.ScrewDiameter) * 1000, 0);

				if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
				{
					return converter.ToFeetPerSecond(tempValue) + " fps" + " | " + calculate.ToString() + " rpm";
				}
				else
				{
					return tempValue.ToString() + " m/s" + " | " + calculate.ToString() + " " + AppResources.RotationsPerMinute;
				}
			}
			return " -";
		}

		/// <summary>
		/// Multiplies the flow factor, the InterpolLinear table value for the average wall
		/// thickness and the flow length, then rounds to a whole number. Example: 2 · 5.9 · 50 =
		/// 590. With isOutput false the bare number is returned, so the clamping-force methods can
		/// parse it back. A thickness outside the InterpolLinear table gives " -".
		/// </summary>
		public string CalcFillingPressure(bool isOutput)
		{
			if (materialData != null && materialData.FlowFactor != null && userinput.WallthicknessAverage != 0.0 && userinput.FlowLengthBottomAndWall != 0.0 && InterpolLinear(userinput.WallthicknessAverage) != 0.0)
			{
				double tempValue;
				double.TryParse(materialData.FlowFactor,
									NumberStyles.Number, CultureInfo.InvariantCulture,
									out tempValue);

				double result = Math.Round(tempValue * InterpolLinear(userinput.WallthicknessAverage) * userinput.FlowLengthBottomAndWall, 0);

				if (isOutput)
				{
					if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
					{
						return converter.ToPoundForcePerSquareInch(result) + " psi";
					}
					else
					{
						return result.ToString() + " bar";
					}
				}
				else
				{
					return result.ToString();
				}
			}
			return " -";
		}

		/// <summary>
		/// Piecewise linear lookup over a 12-point thickness table. Example: 0.7 lies between 0.6
		/// and 0.8. That segment has slope (4.5 − 7.3) / 0.2 = −14 and intercept 7.3 + 0.6·14 =
		/// 15.7, giving −14·0.7 + 15.7 = 5.9.
		/// </summary>
		public double InterpolLinear(double wallthickness_average)
		{
			double[] p = new double[] { 0.4, 0.5, 0.6, 0.8, 1.0, 1.2, 1.4, 1.6, 1.8, 2.0, 2.5, 5.0 };
			double[] PaValue = new double[] { 11.9, 9.2, 7.3, 4.5, 3.0, 2.1, 1.5, 1.1, 0.9, 0.7, 0.5, 0.5 };

			double[] a = new double[12];
			double[] b = new double[12];
			double[] m = new double[12];
			double[] n = new double[12];

			// Slope m and intercept n for each of the 11 segments; segment i joins points i and
			// i+1.
			for (int idx = 0; idx < 11; idx++)
			{
				a[idx] = p[idx + 1] - p[idx];
				b[idx] = PaValue[idx + 1] - PaValue[idx];

				m[idx] = b[idx] / a[idx];
				n[idx] = PaValue[idx] - p[idx] * m[idx];
			}

			double[] Pa = new double[1];

			double[] interpol_testvalue = { wallthickness_average };

			try
			{
				// The first table point not below the input decides. An exact hit returns its
				// table value; otherwise the segment ending at that point is used. Inputs above
				// 5.0 match nothing and leave 0, as do inputs below 0.4 through the caught
				// exception.
				for (int idx = 0; idx <= 11; idx++)
				{
					if (p[idx] == interpol_testvalue[0])
					{
						Pa[0] = PaValue[idx];
						break;
					}
					else if (interpol_testvalue[0] < p[idx])
					{
						Pa[0] = m[idx - 1] * interpol_testvalue[0] + n[idx - 1];
						break;
					}

				}
			}
			catch (Exception ex)
			{
				System.Diagnostics.Debug.WriteLine(ex.Message);
			}

			return Pa[0];
		}

		/// <summary>
		/// Same piecewise scheme over a three-point table. Returns 0 when the thickness is 0, outside
		/// the table or the shared WallthicknessAverageValid flag is false, which makes
		/// calcClampingForce show " -".
		/// Example with the MouldingPartID 0 minimum table: 3.0 falls in the 2.5–5.0 segment, whose
		/// slope is 0, so the result is 200.
		/// </summary>
		private double GetMouldReaction(double theWallthicknessAverage, double[] paArray, double[] partArray)
		{
			if (theWallthicknessAverage != 0.0 && CalculationTabbedPage.Userdata.WallthicknessAverageValid)
			{
				double[] a = new double[3];
				double[] b = new double[3];
				double[] m = new double[3];
				double[] n = new double[3];

				for (int idx = 0; idx < 2; idx++)
				{
					a[idx] = partArray[idx + 1] - partArray[idx];
					b[idx] = paArray[idx + 1] - paArray[idx];

					m[idx] = b[idx] / a[idx];
					n[idx] = paArray[idx] - partArray[idx] * m[idx];
				}

				double[] resultReaction = new double[1];

				double[] interpol_testvalue = { theWallthicknessAverage };

				// A thickness outside the table matches no segment and leaves 0.
				for (int idx = 0; idx < partArray.Length; idx++)
				{
					if (partArray[idx] == interpol_testvalue[0])
					{
						resultReaction[0] = paArray[idx];
						break;
					}
					else if (interpol_testvalue[0] < partArray[idx])
					{
						if (idx > 0)
							resultReaction[0] = m[idx - 1] * interpol_testvalue[0] + n[idx - 1];
						break;
					}

				}
				return resultReaction[0];
			}

			return 0.0;
		}

		/// <summary>
		/// Minimum force is ProjectedArea · reaction / 100: area 150 with reaction 200 gives 300,
		/// or 33.72 US tons in imperial mode. For other MouldingPartID values the previous reaction
		/// stays in the field.
		/// </summary>
		private double calcClampingForceMin()
		{
			if (userinput.MouldingPartID == 0)
			{
				mould_reaction_min = GetMouldReaction(userinput.WallthicknessAverage, flat_parts_min, flat_parts_mm);
			}
			else if (userinput.MouldingPartID == 2)
			{
				mould_reaction_min = GetMouldReaction(userinput.WallthicknessAverage, tech_parts_min, tech_parts_mm);
			}
			var result = Math.Round(userinput.ProjectedArea * (mould_reaction_min / 100.0), 0);

			if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
			{
				return converter.ToUStons(Math.Round(result, 0));
			}
			else
			{
				return Math.Round(result, 0);
			}
		}

		/// <summary>
		/// Mirrors calcClampingForceMin using the upper tables: area 150 with reaction 350 gives
		/// 525.
		/// </summary>
		private double calcClampingForceMax()
		{
			if (userinput.MouldingPartID == 0)
			{
				mould_reaction_max = GetMouldReaction(userinput.WallthicknessAverage, flat_parts_max, flat_parts_mm);
			}
			else if (userinput.MouldingPartID == 2)
			{
				mould_reaction_max = GetMouldReaction(userinput.WallthicknessAverage, tech_parts_max, tech_parts_mm);
			}

			var result = Math.Round(userinput.ProjectedArea * (mould_reaction_max / 100.0), 0);
			if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
			{
				return converter.ToUStons(Math.Round(result, 0));
			}
			else
			{
				return Math.Round(result, 0);
			}
		}

		/// <summary>
		/// Adds half the filling pressure to 100 to get the per-area factor: pressure 400 and area
		/// 100 give 100 · (200 + 100) / 100 = 300 kN. The pressure is parsed back from
		/// CalcFillingPressure's text, so a " -" there fails TryParse and produces " -" here.
		/// </summary>
		private string calcClampingForceThinParts()
		{
			var isNumber = double.TryParse(CalcFillingPressure(false),
								 NumberStyles.Number, CultureInfo.InvariantCulture,
								 out double tempFillresult);

			string result = " -";
			if (isNumber && tempFillresult != 0.0 && userinput.ProjectedArea != 0.0)
			{
				if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
				{
					result = converter.ToUStons(Math.Round(userinput.ProjectedArea * (tempFillresult / 2.0 + 100.0) / 100, 0)).ToString() + " US tons";
				}
				else
				{
					result = Math.Round(userinput.ProjectedArea * (tempFillresult / 2.0 + 100.0) / 100, 0).ToString() + " kN";
				}
			}
			else
			{
				result = " -";
			}
			return result;
		}

		/// <summary>
		/// Works like calcClampingForceThinParts but scales the pressure by 1 − 0.5 ·
		/// FlowLengthBottom / FlowLengthBottomAndWall. Pressure 400 with lengths 50 and 100 gives
		/// 300, so area 100 yields 400 kN.
		/// </summary>
		private string calcClampingForceContainers()
		{
			var isNumber = double.TryParse(CalcFillingPressure(false),
								 NumberStyles.Number, CultureInfo.InvariantCulture,
								 out double tempFillresult);

			string result = " -";
			if (isNumber && tempFillresult != 0.0 && userinput.ProjectedArea != 0.0 && userinput.FlowLengthBottom != 0.0 && userinput.FlowLengthBottomAndWall != 0.0)
			{
				var FactorKvu = tempFillresult * (1.0 - 0.5 * userinput.FlowLengthBottom / userinput.FlowLengthBottomAndWall);
				if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
				{
					result = converter.ToUStons(Math.Round(userinput.ProjectedArea * (FactorKvu + 100.0) / 100, 0)).ToString() + " US tons";
				}
				else
				{
					result = Math.Round(userinput.ProjectedArea * (FactorKvu + 100.0) / 100, 0).ToString() + " kN ";
				}
			}
			else
			{
				result = " -";
			}

			return result;
		}

		/// <summary>
		/// Dispatches on MouldingPartID. IDs 0 and 2 give a min–max range from the lookup tables, 1
		/// and 3 give a single value from the filling pressure, and any other ID gives " -". The
		/// min and max methods run twice each, once for the zero check and once for formatting.
		/// </summary>
		public string calcClampingForce()
		{
			string result = " -";
			if (userinput.MouldingPartID == 0 || userinput.MouldingPartID == 2)
			{
				if (calcClampingForceMin() != 0.0 && calcClampingForceMax() != 0.0)
				{
					if (CrossSettings.Current.GetValueOrDefault(App.UserPrefSwitchResult, false))
					{
						result = calcClampingForceMin().ToString() + " - " + calcClampingForceMax().ToString() + " US tons";
					}
					else
					{
						result = calcClampingForceMin().ToString() + " - " + calcClampingForceMax().ToString() + " kN ";
					}
				}
				else
				{
					result = " -";
				}
			}
			else if (userinput.MouldingPartID == 1)
			{
				result = calcClampingForceThinParts();
			}
			else if (userinput.MouldingPartID == 3)
			{
				result = calcClampingForceContainers();
			}
			return result;
		}
		#endregion
	}
}
