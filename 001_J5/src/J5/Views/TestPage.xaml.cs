using DrariVan;
using J5.Models;
using J5.UserAppData;
using J5.ViewModels;
using J5.Views.Common;
using J5.Views.Essentials;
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

            BindingContext = new InitialTestViewModel(Navigation);
        }

        #region Event Handlers
        void Entry_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
        #endregion
    }
}
