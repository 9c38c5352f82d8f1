/*
 * Shows a XAML-defined Xamarin.Forms page without a navigation bar, and binds it to a view model
 * that receives this page's navigation.
 */
using J5.ForMe.ForPage;
using Xamarin.Forms;
using static J5.ForMe.ForPage.LessonBuilderJishoLinkerViewModel;

namespace J5.ForMe {
    public partial class LessonBuilderJishoLinker : ContentPage
    {
        public LessonBuilderJishoLinker()
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new LessonBuilderJishoLinkerViewModel(Navigation);
        }
    }
}
