/*
 * Builds the page's XAML layout, hides its navigation bar and binds the page to a view model that
 * is handed the page's navigation service.
 */
using J5.ViewModels;
using Newtonsoft.Json;
using SQLite;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InitialTestPage : ContentPage
    {
        public InitialTestPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // Bindings declared in the XAML resolve against this view model.
            BindingContext = new InitialTestViewModel(Navigation);
        }

        #region Event Handlers
        void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
        #endregion
    }
}
