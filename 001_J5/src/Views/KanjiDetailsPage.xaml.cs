/*
 * Shows details for one kanji character on a page with no navigation bar, binding its XAML to a
 * view model that receives the character and this page's navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using J5.ViewModels;
using J5.Views.CustomControls;

namespace J5.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KanjiDetailsPage : ContentPage
    {
        public KanjiDetailsPage(string kanjiChar)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new KanjiDetailsViewModel(Navigation, kanjiChar);
        }
    }
}
