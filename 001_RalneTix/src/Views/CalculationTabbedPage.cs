/*
 * The calculation: three tabs for the material, the user input and the results. The user input
 * is shared through the static Userdata; the material chosen on the first tab is kept in
 * SelectedData.
 */
using RalneTix.Model;
using RalneTix.Resx;
using Xamarin.Forms;

namespace RalneTix.Views
{
	public class CalculationTabbedPage : TabbedPage
	{
		public static UserinputData Userdata { get; set; } = new UserinputData();

		public MaterialData SelectedData { get; set; }

		public CalculationTabbedPage()
		{
			Title = AppResources.SidbarMenueCalculation;
			Userdata = new UserinputData();
			Children.Add(new MaterialListPage { Title = AppResources.TabMaterial });
			Children.Add(new UserinputSelectCalcPage { Title = AppResources.TabUserinput });
			Children.Add(new ResultPage { Title = AppResources.TabResult });
		}
	}
}
