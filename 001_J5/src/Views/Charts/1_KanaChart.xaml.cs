/*
 * Builds a kana chart page with its navigation bar hidden, bound to a view model that gets this
 * page's Navigation and the isHira flag.
 */
using Xamarin.Forms;
using J5.ViewModels.Charts;
using J5.Views.Charts.ChartRows;

namespace J5.Views.Charts
{
    public partial class KanaChart
    {
        public KanaChart(bool isHira)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new KanaChartViewModel(Navigation, isHira);
        }
    }
}
