/*
 * Code-behind whose constructor only builds the XAML layout and never sets a BindingContext.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalneTix.Views {
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class InfoUserinputPage : ContentPage {	
		
		public InfoUserinputPage () {
			this.InitializeComponent ();
		}
	}
}
