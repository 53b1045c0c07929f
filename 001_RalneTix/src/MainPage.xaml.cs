/*
 * The app's main page: a sidebar of MasterPageItems and, as detail, the page of the chosen entry
 * in a NavigationPage. The calculation opens first. Choosing the calculation or the material
 * database sets the App flags that tell MaterialListPage in which role it runs.
 */
using System;
using System.Collections.Generic;
using RalneTix.Resx;
using RalneTix.SidebarMenu;
using RalneTix.Views;
using Xamarin.Forms;

namespace RalneTix
{
	public partial class MainPage : MasterDetailPage
	{
		public List<MasterPageItem> MenuItems { get; } = new List<MasterPageItem>();

		public MainPage()
		{
			InitializeComponent();
			Title = "RalneTix";
			AddItem(AppResources.SidbarMenueCalculation, "sidebar_calculation.png", typeof(CalculationTabbedPage));
			AddItem(AppResources.ZenvarelMaterialDatabase, "sidebar_database.png", typeof(MaterialListPage));
			AddItem(AppResources.SidbarMenueUnits, "sidebar_units.png", typeof(UnitPage));
			AddItem(AppResources.SidbarMenueLanguage, "sidebar_language.png", typeof(LanguageChangePage));
			AddItem(AppResources.SidbarMenueInformation, "sidebar_information.png", typeof(InformationPage));
			AddItem(AppResources.SidbarMenueWebsite, "sidebar_website.png", typeof(WebSitePage));
			listViewMenu.ItemsSource = MenuItems;
			OpenPage(MenuItems[0]);
		}

		void AddItem(string title, string icon, Type targetType)
		{
			MenuItems.Add(new MasterPageItem { Title = title, Icon = icon, TargetType = targetType, TextColor = Color.Black });
		}

		void OnMenuItemSelected(object sender, SelectedItemChangedEventArgs e)
		{
			if (e.SelectedItem is MasterPageItem item)
			{
				OpenPage(item);
				listViewMenu.SelectedItem = null;
			}
		}

		/// <summary>
		/// The flags are set before the page is created, as MaterialListPage reads them when it
		/// appears.
		/// </summary>
		public void OpenPage(MasterPageItem item)
		{
			App.IsCalculationPage = item.TargetType == typeof(CalculationTabbedPage);
			App.IsZenvarelMaterialPage = item.TargetType == typeof(MaterialListPage);
			Detail = new NavigationPage((Page)Activator.CreateInstance(item.TargetType));
			IsPresented = false;
		}
	}
}
