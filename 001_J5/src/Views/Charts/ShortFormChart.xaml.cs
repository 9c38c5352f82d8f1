/*
 * Shows a page with its navigation bar hidden, bound to a view model that receives the page's
 * navigation.
 */
using Xamarin.Forms;

using J5.ViewModels.Charts;

namespace J5.Views.Charts
{
    public partial class ShortFormChart : ContentPage
    {
        #region Constructor
        public ShortFormChart()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            // The view model gets this page's Navigation object.
            BindingContext = new ShortFormChartViewModel(Navigation);
        }
        #endregion
    }
}
