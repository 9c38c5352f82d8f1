/*
 * List cell for the kana chart, with its whole layout defined in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.Charts.ChartRows
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KanaChartRow : ViewCell
    {
        public KanaChartRow()
        {
            InitializeComponent();
        }
    }
}
