using TORVETIA.ViewModels.Charts;
using Xamarin.Forms;

namespace TORVETIA.Views.Charts {
    public partial class TFormChart: ContentPage {
        public TFormChart() {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new TeFormChartViewModel(Navigation);
        }
    }
}
