/*
 * Builds a fixed list of seven languages for the picker and switches the app's culture when the
 * user chooses one. The chosen list position is saved in settings, mapped to a culture code,
 * passed to the platform localizer, and then a new main page replaces the current one. The
 * isPageFinishLoading flag is lowered while the page sets items or the selection itself, so those
 * changes do not start a switch. The order in which languages are added defines the saved index,
 * so it must match the index-to-code mapping in OnListItemSelected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalneTix.Model;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalneTix.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LanguageChangePage : ContentPage
    {
        /// <summary>
        /// Only while this is true does OnListItemSelected act on a selection.
        /// </summary>
        private bool isPageFinishLoading;

        private List<LanguageData> listlanguage = new List<LanguageData>();

        public LanguageChangePage()
        {
            InitializeComponent();
            isPageFinishLoading = false;
            lbHeader.Text = Resx.AppResources.SidbarMenueLanguage;

            addLanguageToList("Deutsch", Resx.AppResources.GermanLanguage);
            addLanguageToList("English", Resx.AppResources.EnglishLanguage);
            addLanguageToList("Pусский", Resx.AppResources.RussianLanguage);
            addLanguageToList("Español", Resx.AppResources.SpanishLanguage);
            addLanguageToList("Magyar", Resx.AppResources.HungarianLanguage);
            addLanguageToList("Português", Resx.AppResources.PortugueseLanguage);
            addLanguageToList("中国", Resx.AppResources.ChineseLanguage);

            listViewLanguage.ItemsSource = listlanguage;
            isPageFinishLoading = true;
        }

        protected override void OnAppearing()
        {
            isPageFinishLoading = false;

            base.OnAppearing();
            // The saved value is a list position, and the default of -1 means nothing is
            // preselected.
            var locale = CrossSettings.Current.GetValueOrDefault(App.IndexOfLanguage, -1);
            var itemsource = listViewLanguage.ItemsSource as List<LanguageData>;
            // The bounds check keeps a saved index that does not fit the list from throwing.
            if (itemsource != null && locale >= 0 && locale < itemsource.Count)
            {
                var selectedata = itemsource[locale];
                listViewLanguage.SelectedItem = selectedata;
            }

            isPageFinishLoading = true;
        }

        private void addLanguageToList(string lang, string langtransl)
        {
            LanguageData data = new LanguageData();
            data.Language = lang;
            data.LanguageTranslated = langtransl;
            listlanguage.Add(data);
        }

        public void startNewMainPage(String language)
        {
            // DependencyService resolves the platform implementation of ILocalize.
            DependencyService.Get<ILocalize>().ChangeLocale(language);
            Application.Current.MainPage = new MainPage();
        }

        private void OnListItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            if (isPageFinishLoading == true)
            {
                var languages = listViewLanguage.ItemsSource as List<LanguageData>;
                // The index follows the order used in the constructor, so choosing "Magyar" gives
                // 4, which maps to "hu".
                int index = languages.IndexOf(e.SelectedItem as LanguageData);

                // The index is saved before switching so that OnAppearing can restore the
                // selection later.
                CrossSettings.Current.AddOrUpdateValue(App.IndexOfLanguage, index);

                if (index == 0)
                {
                    startNewMainPage("de");
                }
                else if (index == 2)
                {
                    startNewMainPage("ru");
                }
                else if (index == 3)
                {
                    startNewMainPage("es");
                }
                else if (index == 4)
                {
                    startNewMainPage("hu");
                }
                else if (index == 5)
                {
                    startNewMainPage("pt");
                }
                else if (index == 6)
                {
                    startNewMainPage("zh-Hans");
                }
                else //Default=EN
                {
                    startNewMainPage("en");
                }
            }
        }
    }
}
