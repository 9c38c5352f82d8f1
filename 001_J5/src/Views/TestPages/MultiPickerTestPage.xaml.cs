/*
 * Shows a XAML-compiled page with no navigation bar, bound to a view model that receives this
 * page's navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using J5.ViewModels.TestPages;

namespace J5.Views.TestPages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiPickerTestPage : ContentPage
    {
        public MultiPickerTestPage()
        {
            InitializeComponent();

            // The bar is hidden only when this page sits inside a NavigationPage.
            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new MultiTestPageViewModel(Navigation);
        }
    }
}
