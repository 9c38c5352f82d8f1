/*
 * Passes a question view's requests on to two targets. Instruction text and the final answer go to
 * the question view delegate, while requests to show kana or furigana go to the Word view given at
 * construction. It keeps no state besides those two references.
 */
using J5.Model;
using J5.Views.QuizViews.QuestionViews;

namespace J5.ViewModels.QuizViewModels
{
    public class QuestionAnswerViewModel
    {
        private IQuestionViewDelegate questionViewDelegate;
        private Word questionView;

        public QuestionAnswerViewModel(IQuestionViewDelegate questionViewDelegate, Word questionView)
        {
            this.questionViewDelegate = questionViewDelegate;
            this.questionView = questionView;
        }

        public void ShowInstruction(string instruction)
        {
            questionViewDelegate.SetInstructionText(instruction);
        }

        public void ShowKana()
        {
            questionView.ShowKana();
        }

        public void ShowFurigana()
        {
            questionView.ShowFurigana();
        }

        public void QuestionAnswered(bool correctly)
        {
            questionViewDelegate.QuestionAnswered(correctly);
        }
    }
}
