/*
 * Backs a small issue-report view with two actions. One sends a writing-issue comment to the
 * server with the quiz summary and error text, and the other tells the delegate to count the
 * answer as correct. Both actions then pop the view.
 */
using System.Windows.Input;
using J5.Server;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class IssueReportViewModel : ViewModel
	{
		IIssueReportedDelegate issueReportedDelegate;
		bool isCramLesson;
		string quizSummary;
		string errorString;

		public IssueReportViewModel(INavigation navigation, IIssueReportedDelegate issueReportedDelegate, bool isCramLesson, string quizSummary, string errorString) : base(navigation)
		{
			this.issueReportedDelegate = issueReportedDelegate;
			this.isCramLesson = isCramLesson;
			this.quizSummary = quizSummary;
			this.errorString = errorString;
		}

		public double BodyHeight => 335;

		public ICommand ReportWritingIssueButtonHit => new Command(async () =>
		{
			// Cram lessons get their own subject text, and the body joins the summary and the
			// error with one space.
			await ServerHelper.SendCommentAsync(isCramLesson ? "Writing issue (cram)" : "Writing issue", $"{quizSummary} {errorString}").ConfigureAwait(false);
			await PopView().ConfigureAwait(false);
		});

		public ICommand IMessedUpButtonHit => new Command(async () =>
		{
			issueReportedDelegate?.CountAsCorrect();
			await PopView().ConfigureAwait(false);
		});
	}
}
