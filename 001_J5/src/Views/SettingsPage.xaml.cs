/*
 * Hides the navigation bar and binds to a SettingsViewModel, passing the current lesson summary
 * through.
 */
using J5.ViewModels;
using Xamarin.Forms;

namespace J5.Views
{
    public partial class SettingsPage : ContentPage
    {
        public SettingsPage(string currentLessonSummary)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new SettingsViewModel(Navigation, currentLessonSummary);
        }
    }
}
