/*
 * Shows a page without a navigation bar, bound to a lesson list view model built from its
 * navigation, mode and level.
 */
using Xamarin.Forms;

namespace J5.ForMe
{
    public partial class LessonBuilderLevelListView : ContentPage

    {
        public LessonBuilderLevelListView( LessonBuilderLessonListMode mode, int level)
        {
            // Loads the page's XAML layout before the binding context is set.
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new LessonBuilderLessonListViewModel(Navigation, mode, level);
        }
	}
}
