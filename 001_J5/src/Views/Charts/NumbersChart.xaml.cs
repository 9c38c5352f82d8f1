/*
 * Builds the page from its compiled XAML, hides the navigation bar, and binds the page to a new
 * chart view model.
 */
using J5.ViewModels.Charts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.Charts
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NumbersChart : ContentPage
    {
        public NumbersChart()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            // The view model receives this page's own Navigation object.
            BindingContext = new NumbersChartViewModel(Navigation);
        }
    }
}
