/*
 * Shows a page for one kana character without a navigation bar, bound to a view model built from
 * that character.
 */
using J5.ViewModels.Charts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.Charts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KanaDetailPage : ContentPage
    {
        public KanaDetailPage(string kanaChar)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The view model gets this page's navigation, so it can push or pop pages itself.
            BindingContext = new KanaDetailViewModel(this.Navigation, kanaChar);
        }
    }
}
