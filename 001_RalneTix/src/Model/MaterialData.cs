/*
 * Material record stored as a row of a SQLite table, with every property held as a string. The
 * constructor seeds the numeric fields with "0", so a new record parses to 0 in CalculationData
 * rather than passing null along. The range, name and description fields get no default and start
 * as null.
 */
using SQLite;
using System;

namespace RalneTix.Model
{
	public class MaterialData
	{
		public MaterialData()
		{
			Density = "0";
			GlasTransitionOrMeltingTemperature = "0";
			VicatSofteningTemperature = "0";
			ViscosityMeasuredAtShearRate = "0";
			ViscosityMeasuredAtMeltTemperature = "0";
			FlowFactor = "0";

			MeltTemperatureMin = "0";
			MeltTemperatureMax = "0";
			MouldTemperatureMin = "0";
			MouldTemperatureMax = "0";

			MaxPeripheralScrewSpeed = "0";

			PreDryingTemperatureMin = "0";
			PreDryingTemperatureMax = "0";
			PreDryingPeriodMin = "0";
			PreDryingPeriodMax = "0";
			DischargeFactor = "0";
			EffectiveThermalDiffusivity = "0";
			MaxDemouldingTemperatureMin = "0";
			MaxDemouldingTemperatureMax = "0";
			MaxDemouldingTemperatureDefault = "0";
			EnthalpyDifference = "0";
			MouldTempDefault = "0";
			MeltTempDefault = "0";
		}

		/// <summary>
		/// sqlite-net assigns the key on insert. An ID of 0 marks a record not yet saved, which
		/// ZenvarelMaterialDataBase.SaveItem relies on.
		/// </summary>
		[PrimaryKey, AutoIncrement]
		public int ID { get; set; }

		public string PlasticMaterialShortSymbol { get; set; }

		public string Manufacturer { get; set; }

		public string TradeName { get; set; }

		public string Grade { get; set; }

		public string FillerContent { get; set; }

		public string Structure { get; set; }

		[Slider]
		public string Density { get; set; }

		[Slider]
		public string GlasTransitionOrMeltingTemperature { get; set; }

		[Slider]
		public string VicatSofteningTemperature { get; set; }

		[Slider]
		public string ViscosityMeasuredAtShearRate { get; set; }

		[Slider]
		public string ViscosityMeasuredAtMeltTemperature { get; set; }

		[Slider]
		public string FlowFactor { get; set; }

		public string FlowLengthByWallThicknessRange { get; set; }

		public string MeltTemperatureRange { get; set; }

		[Slider]
		public string MeltTemperatureMin { get; set; }

		[Slider]
		public string MeltTemperatureMax { get; set; }

		public string MouldTemperatureRange { get; set; }

		[Slider]
		public string MouldTemperatureMin { get; set; }

		[Slider]
		public string MouldTemperatureMax { get; set; }

		[Slider]
		public string MaxPeripheralScrewSpeed { get; set; }

		public string PreDryingTemperatureRange { get; set; }

		[Slider]
		public string PreDryingTemperatureMin { get; set; }

		[Slider]
		public string PreDryingTemperatureMax { get; set; }

		public string PreDryingPeriodRange { get; set; }

		[Slider]
		public string PreDryingPeriodMin { get; set; }

		[Slider]
		public string PreDryingPeriodMax { get; set; }

		[Slider]
		public string DischargeFactor { get; set; }

		/// <summary>
		/// Has no Slider tag, yet CalculationData parses it for the cooling time like the tagged
		/// fields.
		/// </summary>
		public string EffectiveThermalDiffusivity { get; set; }

		[Slider]
		public string MaxDemouldingTemperatureMin { get; set; }

		[Slider]
		public string MaxDemouldingTemperatureMax { get; set; }

		[Slider]
		public string MaxDemouldingTemperatureRange { get; set; }

		[Slider]
		public string MaxDemouldingTemperatureDefault { get; set; }

		[Slider]
		public string EnthalpyDifference { get; set; }

		public string ShrinkageInFlowDirectionTransversal { get; set; }

		public string HumidityAbsorption { get; set; }

		[Slider]
		public string MouldTempDefault { get; set; }

		[Slider]
		public string MeltTempDefault { get; set; }

		public string MeltVolumeRate { get; set; }

		public string MeltFlowRate { get; set; }

		public string PlasticMaterialTxt { get; set; }

		/// <summary>
		/// Marker attribute with no members, limited to properties and not inherited by overrides;
		/// being private, only this class can name it.
		/// </summary>
		[AttributeUsage(AttributeTargets.Property, Inherited = false)]
		private class SliderAttribute: Attribute
		{
		}
	}
}
