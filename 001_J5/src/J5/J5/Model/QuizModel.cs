using System;
using System.Threading.Tasks;
using J5.Model.SQLEntities;

namespace J5.Model
{
    public abstract class QuizModel : IQuestionViewDelegate
    {
        public abstract event EventHandler<System.EventArgs> ViewLoaded;
        public abstract event EventHandler<System.EventArgs> QuizDone;
        public abstract event EventHandler<System.EventArgs> InstructionUpdated;
        public abstract event EventHandler<System.EventArgs> InstructionImageChanged;

        public int CompletionPercentage { get; protected set; }

        public QuestionModels.IQuestionModel QuestionModel { get; protected set; }
        public Xamarin.Forms.View QuestionContent { get; protected set; }
        public string Instruction { get; protected set; } = string.Empty;
        public string InstructionImage { get; protected set; }
        public string InstructionText { get; protected set; }

        protected QuizModel() { }

        public abstract Task Initialize();
        public abstract void SetProgress();
        public abstract void QuestionAnswered(bool correctly);
        public abstract void SetInstructionText(string instruction);
        public abstract void SegueToReadingsPage(string kj);
        public abstract void ShowInstructionImage(string instructionText, string instructionImage);
        public abstract void RaiseViewLoaded();
        public abstract void InstructionImageClosed();
        public abstract string CurrentLessonSummary();
        public abstract void ShowReportIssueView(string quizSummary, string errorMessage);
        public abstract void OverrideAnswerCountAsCorrect();
        public abstract void OverrideAnswerCountAsIncorrect();

        protected void SetDataForMode(W w, QuizMode mode, int progress, bool cramming)
        {
            switch (mode)
            {
                case QuizMode.KjShow:
                    QuestionContent = new Views.QuizViews.KjShowView(this, w);
                    break;
                case QuizMode.KOnlyShow:
                    QuestionContent = new Views.QuizViews.KOnlyShowView(this, w);
                    break;
                case QuizMode.EToKOnly:
                case QuizMode.KOnlyToE:
                    QuestionContent = new Views.QuizViews.KOnlyWideButtonView(this, w, mode, cramming);
                    break;
                case QuizMode.KjAndKToE:
                case QuizMode.KjToKToE:
                    QuestionContent = new Views.QuizViews.KjWideButtonView(this, w, mode, cramming);
                    break;
                case QuizMode.EAndKToMulti:
                case QuizMode.EToKToMulti:
                case QuizMode.EAndKToDraw:
                case QuizMode.EToKToDraw:
                    QuestionContent = new Views.QuizViews.KjDrawView(this, w, mode, progress, cramming);
                    break;

            }
            SetProgress();
            RaiseViewLoaded();
        }
    }
}
