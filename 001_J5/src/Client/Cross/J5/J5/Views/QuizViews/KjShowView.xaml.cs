/*
 * A Xamarin.Forms view whose XAML is compiled at build time and loaded when constructed.
 */
using J5.Views.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KjShowView : ContentView
    {
        public KjShowView()
        {
            // Builds the children declared in the paired XAML; without this call the view shows
            // nothing.
            InitializeComponent();
        }
    }
}
