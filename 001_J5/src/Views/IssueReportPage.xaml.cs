/*
 * Builds an issue-report screen without a navigation bar, passing its inputs and its own
 * Navigation to an IssueReportViewModel that serves as the XAML's binding context.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using J5.ViewModels;

namespace J5.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IssueReportPage : ContentPage
    {
        public IssueReportPage(IIssueReportedDelegate issueReportedDelegate, bool isCramLesson,string quizSummary, string errorString)
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            // The view model gets this page's Navigation object, so it can move between pages
            // itself.
            BindingContext = new IssueReportViewModel(Navigation, issueReportedDelegate, isCramLesson, quizSummary, errorString);
        }
    }
}
