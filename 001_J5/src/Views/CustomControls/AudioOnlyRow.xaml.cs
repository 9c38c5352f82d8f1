/*
 * List cell whose layout comes from its compiled XAML; the constructor only loads it.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AudioOnlyRow : ViewCell
    {
        public AudioOnlyRow()
        {
            InitializeComponent();
        }
    }
}
