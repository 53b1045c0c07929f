/*
 * Shows a fixed website in the embedded browser, with button labels and the error text taken from
 * localized resources. Each time the page appears, the error label is hidden and the progress bar
 * is animated. Each navigation shows the bar, and each completed navigation hides it again. Back
 * walks the browser history first and leaves the page only when no history remains.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalneTix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebSitePage : ContentPage
    {
        public WebSitePage()
        {
            InitializeComponent();


            lbErrorLoadingPage.IsVisible = false;
            browser.Source = "https://www.vendor.example";
            btBack.Text = "< " + Resx.AppResources.webBack;
            btForward.Text = Resx.AppResources.webForward + " >";
            lbErrorLoadingPage.Text = Resx.AppResources.webPageNotLoading;

        }


        protected override void OnAppearing()
        {
            base.OnAppearing();

            lbErrorLoadingPage.IsVisible = false;
            // Animates from the XAML start value 0.2 to 0.9 over 900 ms; after that only the bar's
            // visibility changes.
            progress.ProgressTo(.9, 900, Easing.SpringIn);



        }

        void backClicked(object sender, EventArgs e)
        {

            if (browser.CanGoBack)
            {
                browser.GoBack();
            }
            else
            {
                // With no browser history left, back closes this page by popping it off the
                // navigation stack.
                Navigation.PopAsync();
            }

        }

        void forwardClicked(object sender, EventArgs e)
        {
            if (browser.CanGoForward)
            {
                browser.GoForward();
            }


        }

        void browser_Navigating(object sender, WebNavigatingEventArgs e)
        {
            progress.IsVisible = true;

        }

        void browser_Navigated(object sender, WebNavigatedEventArgs e)
        {

            progress.IsVisible = false;
            lbErrorLoadingPage.IsVisible = false;

            // Cancel, Timeout and Failure results all show the error label.
            if (e.Result != WebNavigationResult.Success)
            {
                lbErrorLoadingPage.IsVisible = true;
            }
            else
            {
                lbErrorLoadingPage.IsVisible = false;
            }



        }


    }
}
