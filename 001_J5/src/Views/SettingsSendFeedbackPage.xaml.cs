/*
 * Hides the navigation bar and binds to a SettingsSendFeedbackViewModel, which appends the given
 * lesson summary to the feedback it sends.
 */
using J5.ViewModels;
using Xamarin.Forms;

namespace J5.Views
{
    public partial class SettingsSendFeedbackPage : ContentPage
    {
        public SettingsSendFeedbackPage(string currentLessonSummary)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new SettingsSendFeedbackViewModel(Navigation, currentLessonSummary);
        }
    }
}
