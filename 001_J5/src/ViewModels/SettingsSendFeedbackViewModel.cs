/*
 * Backs a feedback form: Email and Message bind to the inputs, and SendHit posts them with the
 * current lesson summary appended, then closes the page.
 */
using System.Windows.Input;
using J5.Server;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class SettingsSendFeedbackViewModel : ViewModel
	{
		string currentLessonSummary;
		string email;
		string message;

		public SettingsSendFeedbackViewModel(INavigation navigation, string currentLessonSummary) : base(navigation)
		{
			this.currentLessonSummary = currentLessonSummary;
		}

		public string Email
		{
			get => email;
			set => Set(ref email, value);
		}

		public string Message
		{
			get => message;
			set => Set(ref message, value);
		}

		public ICommand SendHit => new Command(async () =>
		{
			// Example: message "Hi" and summary "L3" give "Hi L3"; a null message gives just "L3"
			// after Trim.
			await ServerHelper.SendCommentAsync(email, $"{message} {currentLessonSummary}".Trim()).ConfigureAwait(false);
			await PopView().ConfigureAwait(false);
		});
	}
}
