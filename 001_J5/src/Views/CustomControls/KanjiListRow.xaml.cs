/*
 * Defines a list cell whose layout comes from its paired XAML, compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using J5.ViewModels;

namespace J5.Views.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KanjiListRow : ViewCell
    {
        public KanjiListRow()
        {
            // Builds the content from XAML; without this call the cell shows nothing.
            InitializeComponent();
        }
    }
}
