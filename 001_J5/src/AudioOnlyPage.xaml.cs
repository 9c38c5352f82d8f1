/*
 * Builds the page from its XAML, hides the navigation bar and binds it to a view model given this
 * page's Navigation.
 */
using J5.ViewModels.ForMe;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.ForMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AudioOnlyPage : ContentPage
    {
        public AudioOnlyPage()
        {
            // Builds the XAML-defined controls before the binding context is assigned.
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new AudioOnlyViewModel(Navigation);
        }
    }
}
