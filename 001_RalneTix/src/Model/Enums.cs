/*
 * Part shapes for the radio buttons and calculations for the picker of UserinputSelectCalcPage,
 * in the order of their items.
 */
namespace RalneTix.Model
{
	public enum MouldingParts
	{
		Flat_Part,
		Flat_Thin_Part,
		Technical_Part,
		Container
	}

	public enum Calculation
	{
		Zenvarel_E_Calc,
		Shot_Volume_and_Fill_Time,
		Shear_Rate_at_Flow_End,
		Shear_Stress,
		Skin_Temperature_Rise_due_to_Shear,
		Screw_Frictional_Power
	}
}
