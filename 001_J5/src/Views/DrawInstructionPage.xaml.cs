/*
 * Sets up a XAML page with no navigation bar, bound to a view model that holds the page's
 * navigation.
 */
using J5.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DrawInstructionPage : ContentPage
    {
        public DrawInstructionPage()
        {
            // Runs first so the XAML elements exist before the binding context is assigned.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new DrawInstructionViewModel(Navigation);
        }
    }
}
