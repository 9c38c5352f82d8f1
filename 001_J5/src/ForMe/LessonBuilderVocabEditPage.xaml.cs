/*
 * Shows a page without a navigation bar for editing one vocab entry, bound to a view model built
 * from the lesson list view model, this page's navigation and that entry.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.ForMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LessonBuilderVocabEditPage : ContentPage
    {
        public LessonBuilderVocabEditPage(LessonBuilderLessonListViewModel lessonBuilderLessonListViewModel, WebModels.Vocab vocab)
        {
            // Creates the XAML-declared controls first, so their bindings attach to the view model
            // assigned below.
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            
            BindingContext = new LessonBuilderVocabEditViewModel(lessonBuilderLessonListViewModel, Navigation, vocab);
        }
    }
}
