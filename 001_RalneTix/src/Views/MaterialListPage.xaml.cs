/*
 * Shows the material list, either as a stand-alone database page or as a material picker inside a
 * calculation tab page, depending on App-wide mode flags. The constructor builds the translated
 * long names once. Each appearance reloads the rows from App.DatabaseZenvarel, rewrites their short
 * symbols and long names, and binds them to the list. Taps then either open a detail page or store
 * the chosen material on the parent CalculationTabbedPage, which later appearances read back to
 * restore the highlight.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using RalneTix.Model;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace RalneTix.Views
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class MaterialListPage : ContentPage
	{
		/// <summary>
		/// Set on the first appearance in calculation mode, so later appearances only restore the
		/// selection instead of rebinding the list and selecting the first row again.
		/// </summary>
		bool isLoadedFirstTime;
		/// <summary>
		/// Filled once in the constructor; position i holds the long name for the material whose ID
		/// is i + 1.
		/// </summary>
		List<string> listMaterialLongTxt = new List<string>();

		public MaterialListPage ()
		{	
			InitializeComponent ();

			this.lbHeader.Text = Resx.AppResources.ZenvarelMaterialDatabase;
			this.isLoadedFirstTime = false;

			LoadMaterialLongTxtToList (this.listMaterialLongTxt);
		}

		// Es wird nur aufgerufen wenn die Seite geöffnet wird
		protected override void OnAppearing ()
		{
			base.OnAppearing ();
			// Alle Einträge der Liste laden
			var dbItems = App.DatabaseZenvarel.GetItems ();

			// Kurzbenennungen der Materialien checken
			foreach(MaterialData item in dbItems) {
				item.PlasticMaterialShortSymbol = CheckShortPPSymbols (item.PlasticMaterialShortSymbol);
				// The long name is found by ID minus one, so IDs must run from 1 to 38 in the
				// order of LoadMaterialLongTxtToList. ID 1 gets the ABS text and ID 38 the TPE-V
				// text, while an ID of 0 or above 38 throws ArgumentOutOfRangeException.
				item.PlasticMaterialTxt = listMaterialLongTxt[item.ID-1];
			}


			// Calculation page wird geöffnet
			if (App.IsCalculationPage == true) {
				// geht nur wenn die Page geladen wurde
				if (isLoadedFirstTime == false) {
					isLoadedFirstTime = true;

					this.listView.ItemsSource = dbItems;
					// Setting SelectedItem raises ItemSelected, so OnListItemSelected stores this
					// first material on the parent as the initial choice.
					listView.SelectedItem = (listView.ItemsSource as List<MaterialData>).FirstOrDefault ();

				} else {
					// setzt den Focus --> damit man weiß welches Material gewählt wurde.
					listView.SelectedItem = (Parent as CalculationTabbedPage).SelectedData;
				}
			}

			/* Materialdatenbank Seite wird geöffnet (=== Einstellungen Seite) */
			else if (App.IsZenvarelMaterialPage == true) {
				// geht nur wenn die Page geladen wurde
				isLoadedFirstTime = true;
				// In database mode the list is rebound on every appearance, and isLoadedFirstTime
				// has no effect here.
				this.listView.ItemsSource = dbItems;
			}
		}



		// Funktion zum Kurzbenennung anpassen


		string CheckShortPPSymbols(string shortPP){
			
			// English and German stored names map to the same localized form. For example, "PP
			// schwerfließend" becomes "PP " plus the HighViscosity resource. Any other symbol is
			// returned unchanged, and a null symbol throws on Equals.
			string checkShortPP = shortPP;

			if (shortPP.Equals ("PP high viscosity") || shortPP.Equals ("PP schwerfließend")) {
				checkShortPP = "PP " + Resx.AppResources.HighViscosity;
			} else if (shortPP.Equals ("PP medium viscosity") || shortPP.Equals ("PP mittlere Viskosität")) {
				checkShortPP = "PP " + Resx.AppResources.MediumViscosity;
			} else if (shortPP.Equals ("PP low viscosity") || shortPP.Equals ("PP leichtfließend")) {
				checkShortPP = "PP " + Resx.AppResources.LowViscosity;
			} else if (shortPP.Equals ("PP talcum-reinforced") || shortPP.Equals ("PP talkumverstärkt")) {
				checkShortPP = "PP " + Resx.AppResources.TalcumReinforced;
			} 

			return checkShortPP;
		}


		// Temperaturbereich anzeigen
		string IfTemperatureIsNull (string minTemp, string maxTemp)
		{
			// Only the exact string "0" counts as no minimum. ("0", "230") gives "230", while
			// ("200", "230") gives "200 - 230".
			if (minTemp == "0") {
				return maxTemp;
			} else
				return minTemp + " - " + maxTemp;
		}



		/// <summary>
		/// Lade die ganzen Langtexte in die Liste.
		/// </summary>
		/// <param name="listtxt">Liste, in die die Langtexte geladen werden.</param>
		void LoadMaterialLongTxtToList(List<string> listtxt) {
			// The order of these 38 entries must match the database IDs. PS and TPE-S each appear
			// twice, so two IDs share the same text.
			listtxt.Add (Resx.AppResources.ABStxt);
			listtxt.Add (Resx.AppResources.ABStxt + " / " + Resx.AppResources.PCtxt);
			listtxt.Add (Resx.AppResources.CAtxt);
			listtxt.Add (Resx.AppResources.LCPtxt + " - " + Resx.AppResources.GF + " 30");
			listtxt.Add (Resx.AppResources.PAtxt + " 6");
			listtxt.Add (Resx.AppResources.PAtxt + " 6 - " + Resx.AppResources.GF + " 35");
			listtxt.Add (Resx.AppResources.PAtxt + " 6.6");
			listtxt.Add (Resx.AppResources.PAtxt + " 6.6 - " + Resx.AppResources.GF + " 35");
			listtxt.Add (Resx.AppResources.PBTtxt);
			listtxt.Add (Resx.AppResources.PBTtxt + " / " + Resx.AppResources.GF + " 30");
			listtxt.Add (Resx.AppResources.PCtxt);
			listtxt.Add (Resx.AppResources.PCtxt + " / " + Resx.AppResources.GF + " 30");
			listtxt.Add (Resx.AppResources.PCtxt + " / " + Resx.AppResources.PBTtxt);
			listtxt.Add (Resx.AppResources.PEHDtxt);
			listtxt.Add (Resx.AppResources.PELDtxt);
			listtxt.Add (Resx.AppResources.PEItxt);
			listtxt.Add (Resx.AppResources.PEStxt);
			listtxt.Add (Resx.AppResources.PETtxt + " / " + Resx.AppResources.GF + " 30");
			listtxt.Add (Resx.AppResources.PMMAtxt);
			listtxt.Add (Resx.AppResources.POMtxt);
			listtxt.Add (Resx.AppResources.PPtxt + " " + Resx.AppResources.HighViscosity);
			listtxt.Add (Resx.AppResources.PPtxt + " " + Resx.AppResources.MediumViscosity);
			listtxt.Add (Resx.AppResources.PPtxt + " " + Resx.AppResources.TalcumReinforced);
			listtxt.Add (Resx.AppResources.PPtxt + " " + Resx.AppResources.LowViscosity);
			listtxt.Add (Resx.AppResources.PPEPAtxt);
			listtxt.Add (Resx.AppResources.PPStxt + " / " + Resx.AppResources.GF + " 40");
			listtxt.Add (Resx.AppResources.PStxt);
			listtxt.Add (Resx.AppResources.PStxt);
			listtxt.Add (Resx.AppResources.PSUtxt);
			listtxt.Add (Resx.AppResources.PVCUtxt);
			listtxt.Add (Resx.AppResources.SANtxt);
			listtxt.Add (Resx.AppResources.TPEAtxt);
			listtxt.Add (Resx.AppResources.TPEEtxt);
			listtxt.Add (Resx.AppResources.TPEOtxt);
			listtxt.Add (Resx.AppResources.TPEStxt);
			listtxt.Add (Resx.AppResources.TPEStxt);
			listtxt.Add (Resx.AppResources.TPEUtxt);
			listtxt.Add (Resx.AppResources.TPEVtxt);

		}





		// do something when an item is selected
		// Ggf landet man wenn auf nen Item (Cell) klickt in einer neuen Seite mit Langtext
		async void OnListItemSelected (object sender, SelectedItemChangedEventArgs e)
		{

			// Auf welcher Seite ist man gerade? Zenvarel Material DB oder Calculation
			// wenn true ==> Zenvarel Material Page
			if (App.IsZenvarelMaterialPage == true) {
				// The detail page binds directly to the tapped MaterialData row.
				await Navigation.PushAsync (new DetailMaterialPage {
					BindingContext = e.SelectedItem as MaterialData
				});
			}
			// Auf Calculation page
			else {
				(Parent as CalculationTabbedPage).SelectedData = e.SelectedItem as MaterialData;
				// The choice is kept on the tabbed parent, where OnAppearing reads it back. This
				// line also sets the app-wide flag IsUserinputPageIsLoadFirst.
				App.IsUserinputPageIsLoadFirst = true;
			}
		}


		// Überschreiben funktion --> wenn man auf Zurück drückt
		protected override bool OnBackButtonPressed ()
		{
			string device = Device.RuntimePlatform;
			if (device == Device.Android) {
				// On Android, the platform implementation from DependencyService closes the app.
				// Other platforms go straight to the default back handling.
				var closeApp = DependencyService.Get<IAndroidMethods> ();
				closeApp.CloseApp ();
			}
			return base.OnBackButtonPressed ();
		}

			
	}	
}
