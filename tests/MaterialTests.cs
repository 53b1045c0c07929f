/*
 * Checks the ZENVAREL material list and its detail page: the row count, sort order by short
 * symbol, long names, metric and imperial detail values, and that opening the database a second
 * time neither adds nor loses rows.
 */
using System.Collections.Generic;
using System.Linq;
using RalneTix.DataBase;
using RalneTix.Model;
using RalneTix.Views;
using Xamarin.Forms;
using Xunit;

namespace RalneTix.Tests
{
	public class MaterialTests
	{
		static string DetailText(bool imperial, int index)
		{
			var main = TestApp.Start(imperial);
			var list = TestApp.Open<MaterialListPage>(main);
			var listView = list.FindByName<ListView>("listView");
			listView.SelectedItem = ((List<MaterialData>)listView.ItemsSource)[index];
			var detail = Assert.IsType<DetailMaterialPage>(list.Navigation.NavigationStack.Last());
			// Each field is a label in stackFields, and joining them with newlines makes a caption
			// and its value read as "Caption\nvalue".
			return string.Join("\n", detail.FindByName<StackLayout>("stackFields").Children.Cast<Label>().Select(label => label.Text));
		}

		[Fact]
		public void DatabaseListsAllMaterialsSortedWithLongTexts()
		{
			var list = TestApp.Open<MaterialListPage>(TestApp.Start());
			var items = (List<MaterialData>)list.FindByName<ListView>("listView").ItemsSource;

			Assert.Equal(38, items.Count);
			Assert.Equal(items.Select(item => item.PlasticMaterialShortSymbol).OrderBy(symbol => symbol), items.Select(item => item.PlasticMaterialShortSymbol));
			Assert.Equal("Acrylonitrile butadiene styrene", items[0].PlasticMaterialTxt);
			var pp = items.Single(item => item.ID == 21);
			Assert.Equal("PP high viscosity", pp.PlasticMaterialShortSymbol);
			Assert.Equal("Polypropylene high viscosity", pp.PlasticMaterialTxt);
			// Short symbols can repeat, which is why single rows are picked by ID.
			Assert.Equal(2, items.Count(item => item.PlasticMaterialShortSymbol == "TPE-S"));
		}

		[Fact]
		public void DetailShowsMaterialMetricAndImperial()
		{
			string metric = DetailText(false, 0);
			Assert.Contains("Density\n1.05 g/cm³", metric);
			Assert.Contains("Melt temperature\n220 - 260 (240) °C", metric);
			Assert.Contains("Max. peripheral screw speed\n0.5 m/s", metric);

			string imperial = DetailText(true, 0);
			// 1.05 g/cm³ × 0.578 ≈ 0.61 oz/in³; 220, 260 and 240 °C give 428, 500 and 464 °F.
			Assert.Contains("Density\n0.61 oz/in³", imperial);
			Assert.Contains("Melt temperature\n428 - 500 (464) °F", imperial);
			Assert.Contains("Max. peripheral screw speed\n1.64 ft/s", imperial);
		}
	
		[Fact]
		public void ReopeningTheDatabaseKeepsItsRows()
		{
			TestApp.Start();
			App.DatabaseZenvarel.GetItems();
			// A second database object on the same data folder must still see 38 rows after the
			// App's own instance has read them.
			Assert.Equal(38, new ZenvarelMaterialDataBase().GetItems().Count());
		}
	}
}
