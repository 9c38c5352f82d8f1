/*
 * Shows a chart page without a navigation bar, bound to a view model that receives this page's
 * navigation.
 */
using J5.ViewModels.Charts;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.Charts
{
    public partial class LongFormChart : ContentPage
    {
        public LongFormChart()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // Setting the binding context after InitializeComponent lets the XAML bindings resolve
            // against this view model.
            BindingContext = new LongFormChartViewModel(Navigation);
        }
    }
}
