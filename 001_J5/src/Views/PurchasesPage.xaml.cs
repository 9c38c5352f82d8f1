/*
 * Hides the navigation bar and binds the page to a PurchasesViewModel for the given level number.
 */
using J5.ViewModels;
using Xamarin.Forms;

namespace J5.Views
{
    public partial class PurchasesPage : ContentPage
    {
        public PurchasesPage(int levelNum)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new PurchasesViewModel(Navigation, levelNum);
        }
    }
}
