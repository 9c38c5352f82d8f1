/*
 * Builds a compiled XAML page with its navigation bar hidden and binds it to a view model that
 * receives this page's navigation service.
 */
using J5.ViewModels.TestPages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.TestPages {
    [XamlCompilation (XamlCompilationOptions.Compile)]
    public partial class ControlTestPage : ContentPage {
        public ControlTestPage () {
            InitializeComponent ();
            NavigationPage.SetHasNavigationBar (this, false);
            BindingContext = new ControlTestPageViewModel (Navigation);
        }
    }
}
