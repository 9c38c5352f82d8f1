/*
 * Shows a page without a navigation bar, bound to a ResetDataViewModel that receives this page's
 * Navigation.
 */
using J5.ViewModels;
using Xamarin.Forms;

namespace J5.Views
{
    public partial class ResetDataPage : ContentPage
    {
        public ResetDataPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new ResetDataViewModel(Navigation);
        }
    }
}
