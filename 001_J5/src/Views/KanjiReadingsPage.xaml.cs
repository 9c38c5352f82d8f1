/*
 * Shows one kanji's details: builds the XAML layout, hides the navigation bar, then binds a view
 * model given this page's navigation and the character.
 */
using J5.ViewModels;
using Xamarin.Forms;

namespace J5.Views
{
    public partial class KanjiReadingsPage : ContentPage
    {
        public KanjiReadingsPage(string kanjiChar)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new KanjiDetailsViewModel(Navigation, kanjiChar);
        }
    }
}
