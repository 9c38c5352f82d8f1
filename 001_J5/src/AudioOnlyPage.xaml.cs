using TORVETIA.ViewModels.ForMe;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TORVETIA.Views.ForMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AudioOnlyPage : ContentPage
    {
        public AudioOnlyPage()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new AudioOnlyViewModel(Navigation);
        }
    }
}
