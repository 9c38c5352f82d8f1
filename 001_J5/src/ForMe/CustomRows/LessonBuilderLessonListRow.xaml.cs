/*
 * Code-behind for a list cell whose layout comes from XAML compiled at build time; the constructor
 * only loads that layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.ForMe.CustomRows
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LessonBuilderLessonListRow : ViewCell
    {
        public LessonBuilderLessonListRow()
        {
            InitializeComponent();
        }
    }
}
