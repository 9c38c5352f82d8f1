/*
 * Shows a chart page with no navigation bar, bound to a view model that receives the page's
 * navigation.
 */
using J5.ViewModels.Charts;
using Xamarin.Forms;

namespace J5.Views.Charts {
    public partial class TFormChart: ContentPage {
        public TFormChart() {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new TeFormChartViewModel(Navigation);
        }
    }
}
