/*
 * Callbacks a question view makes to its owner: grading an answer, setting instruction text or an
 * image, opening a readings page or an issue report, plus a close event.
 */
using System;

namespace J5.Model
{
    public interface IQuestionViewDelegate
    {
        event EventHandler<EventArgs> QuizWillClose;

        void QuestionAnswered(bool correctly);
        void SetInstructionText(string instruction);
        void SegueToReadingsPage(string kj);
        void ShowInstructionImage(string instructionText, string instructionImage);
        void ShowReportIssueView(string quizSummary, string errorMessage);
    }
}
