/*
 * Code-behind for a build-time-compiled XAML view, whose constructor only loads its markup.
 */
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KjShowView
    {
        public KjShowView()
        {
            InitializeComponent();
        }
    }
}
