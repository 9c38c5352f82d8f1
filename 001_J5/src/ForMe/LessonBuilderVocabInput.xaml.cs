/*
 * Builds this page from its compiled XAML, hides the navigation bar, then binds the page to a view
 * model that receives the page's Navigation.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.ForMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LessonBuilderVocabInput : ContentPage
    {
        public LessonBuilderVocabInput ()
        {
            InitializeComponent();

            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            // Passing Navigation gives the view model this page's navigation stack.
            BindingContext = new LessonBuilderVocabInputViewModel(Navigation);
        }
    }
}
