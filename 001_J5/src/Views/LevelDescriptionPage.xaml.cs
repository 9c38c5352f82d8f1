/*
 * Hides the navigation bar and binds the page to a LevelDescriptionViewModel built from the given
 * level row data and level number.
 */
using J5.ViewModels;
using Xamarin.Forms;

namespace J5.Views
{
    public partial class LevelDescriptionPage : ContentPage
    {
        public LevelDescriptionPage(LevelRowData levelRowData, int levelNum)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new LevelDescriptionViewModel(Navigation, levelRowData, levelNum);
        }
    }
}
