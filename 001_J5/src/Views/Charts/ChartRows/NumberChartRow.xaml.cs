/*
 * List cell for the number chart, loaded from XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.Charts.ChartRows
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NumberChartRow : ViewCell
    {
        public NumberChartRow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// A ViewCell has no layout options of its own, so these forward to its content View, which
        /// InitializeComponent must already have set.
        /// </summary>
        public LayoutOptions HorizontalOptions
        {
            get => View.HorizontalOptions;
            set => View.HorizontalOptions = value;
        }

        public LayoutOptions VerticalOptions
        {
            get => View.VerticalOptions;
            set => View.VerticalOptions = value;
        }
    }
}
