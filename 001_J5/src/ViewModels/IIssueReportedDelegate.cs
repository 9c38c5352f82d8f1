/*
 * Lets an issue report tell its caller to count an answer as correct.
 */
namespace J5.ViewModels
{
	public interface IIssueReportedDelegate
	{
		void CountAsCorrect();
	}
}
