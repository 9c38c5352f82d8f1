/*
 * Abstract base for quiz flows: it holds the state the quiz page reads (question view,
 * instruction, hint, completion percentage) and declares the events and callbacks that question
 * views use to report back. Subclasses choose an item and call one of the SetDataForMode
 * overloads. The overload builds the view for the item type and mode, then calls SetProgress and
 * RaiseViewLoaded so listeners read the new QuestionContent. Optional hooks default to doing
 * nothing or to raising their matching virtual event.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using J5.Model.SQLEntities;

namespace J5.Model
{
    /// <summary>
    /// Implements IQuestionViewDelegate, and every view built below receives the model itself as
    /// its first argument.
    /// </summary>
    public abstract class QuizModel : IQuestionViewDelegate
    {
        public abstract event EventHandler<System.EventArgs> ViewLoaded;
        public abstract event EventHandler<System.EventArgs> QuizDone;
        public abstract event EventHandler<System.EventArgs> InstructionUpdated;
        public virtual event EventHandler<System.EventArgs> InstructionImageChanged;
        public virtual event EventHandler<System.EventArgs> QuizWillClose;
        public virtual event EventHandler<System.EventArgs> HintChanged;
        public virtual event EventHandler<System.EventArgs> HintDidClose;

        /// <summary>
        /// Set by subclasses from their SetProgress.
        /// </summary>
        public int CompletionPercentage { get; protected set; }

        public QuestionModels.IQuestionModel QuestionModel { get; protected set; }
        public Xamarin.Forms.View QuestionContent { get; protected set; }
        public string Instruction { get; protected set; } = string.Empty;
        public string InstructionImage { get; protected set; }
        public string InstructionText { get; protected set; }
        public Hint Hint { get; protected set; }

        protected QuizModel() { }

        public abstract Task Initialize();
        public abstract void SetProgress();
        public abstract void QuestionAnswered(bool correctly);
        public abstract void SetInstructionText(string instruction);
        public virtual void SegueToReadingsPage(string kj) { }
        /// <summary>
        /// Stores both values before raising the event so handlers read the new ones.
        /// </summary>
        public virtual void ShowInstructionImage(string instructionText, string instructionImage)
        {
            InstructionText = instructionText;
            InstructionImage = instructionImage;
            InstructionImageChanged?.Invoke(this, new System.EventArgs());
        }
        public abstract void RaiseViewLoaded();
        /// <summary>
        /// Closing only clears the image; no event is raised.
        /// </summary>
        public virtual void InstructionImageClosed() => InstructionImage = null;
        public abstract string CurrentLessonSummary();
        public virtual void ShowReportIssueView(string quizSummary, string errorMessage) { }
        public virtual void OverrideAnswerCountAsCorrect() { }
        public virtual void OverrideAnswerCountAsIncorrect() { }
        public virtual void HintClosed() => HintDidClose?.Invoke(this, new System.EventArgs());
        public virtual void RunCodeBeforeQuizIsClosedViaBackButton() => QuizWillClose?.Invoke(this, new System.EventArgs());

        /// <summary>
        /// Word questions. EToKOnly and KOnlyToE use KOnlyWideButtonView, the two reading modes use
        /// KjWideButtonView, and the drawing and keyboard modes use KjDrawView. A mode not listed
        /// leaves the previous QuestionContent in place, yet SetProgress and the loaded event still
        /// run.
        /// </summary>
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
                    // A word whose KJ is kana only (a null KJ counts as empty) is shown in the
                    // kana button view in KOnlyToE mode.
                    QuestionContent = Helpers.KanaHelper.IsKanaOnlyWord(w.KJ ?? "") ? new Views.QuizViews.KOnlyWideButtonView(this, w, QuizMode.KOnlyToE, cramming) : (Xamarin.Forms.View)new Views.QuizViews.KjWideButtonView(this, w, mode, cramming);
                    break;
                case QuizMode.EAndKToMulti:
                case QuizMode.EToKToMulti:
                case QuizMode.EAndKToDraw:
                case QuizMode.EToKToDraw:
                case QuizMode.KjDraw:
                case QuizMode.KjKeyboard:
                    // Kana-only words get the kana button view in EToKOnly mode instead of the
                    // drawing view; progress is passed only to the draw view.
                    QuestionContent = Helpers.KanaHelper.IsKanaOnlyWord(w.KJ ?? "") ? new Views.QuizViews.KOnlyWideButtonView(this, w, QuizMode.EToKOnly, cramming) : (Xamarin.Forms.View)new Views.QuizViews.KjDrawView(this, w, mode, progress, cramming);
                    break;

            }
            SetProgress();
            RaiseViewLoaded();
        }

        /// <summary>
        /// Conjugation and sentence questions; for sentence pickers quizModel is cast with as,
        /// giving null when it is not a GramCramQuizModel.
        /// </summary>
        protected void SetDataForMode(W wordJapanese, QuizModel quizModel, ConjCramQuizModel conjCramModel, SentData senData, QuizMode mode, int progress, bool isSpeechToTextEnabled, object driverQuestion, Helpers.ConjTrickyData ConjTrickyDataData)
        {
            switch (mode)
            {
                case QuizMode.Conj:
                    QuestionContent = new Views.QuizViews.ConjPickerView(this, conjCramModel, ConjTrickyDataData);
                    break;
                case QuizMode.ConjHonor:
                    QuestionContent = new Views.QuizViews.KOnlySelfGradeView(this, wordJapanese, QuizMode.EToKOnly, true);
                    break;
                case QuizMode.SPFBlankInConj:
                case QuizMode.SPFBlankInSentence:
                    QuestionContent = new Views.QuizViews.SentPickerView(this, quizModel as GramCramQuizModel, senData, progress);
                    break;
            }
            SetProgress();
            RaiseViewLoaded();
        }

        /// <summary>
        /// Kana questions. The button modes block on two database calls to get every kana and the
        /// subset whose progress row is learned, and pass both lists to KanaFourButtonView. Any
        /// other mode goes to the drawing view with a hint level from HintVisibilityForKanaDraw.
        /// </summary>
        protected void SetDataForMode(K k, QuizModel quizModel, QuizMode mode, int progress, bool cramming)
        {
            switch (mode)
            {
                case QuizMode.KanaShow:
                    QuestionContent = new Views.QuizViews.KanaShowView(this, k);
                    break;
                case QuizMode.KanaEToK:
                case QuizMode.KanaKToE:
                    var allKanas = DB.GetKanas().GetAwaiter().GetResult();
                    var learnedProgIds = DB.GetLearnedProgs().GetAwaiter().GetResult().Select(o => o.id).ToList();
                    QuestionContent = new Views.QuizViews.KanaFourButtonView(this, k, mode == QuizMode.KanaEToK, cramming, allKanas, allKanas.Where(o => learnedProgIds.Contains(o.PROG)).ToList());
                    break;
                default:
                    QuestionContent = new Views.QuizViews.KanaDrawView(this, k, quizModel as KanaCramQuizModel, HintVisibilityForKanaDraw(mode), cramming);
                    break;
            }
            SetProgress();
            RaiseViewLoaded();
        }

        /// <summary>
        /// Draw modes named with a percentage map to decreasing hint visibility: 100 shows the
        /// hint, 70 partly shows it, 20 almost hides it, and every other mode hides it.
        /// </summary>
        static ViewModels.QuizViewModels.HintVisibility HintVisibilityForKanaDraw(QuizMode mode)
        {
            switch (mode)
            {
                case QuizMode.KanaDraw100: return ViewModels.QuizViewModels.HintVisibility.Show;
                case QuizMode.KanaDraw70: return ViewModels.QuizViewModels.HintVisibility.Partial;
                case QuizMode.KanaDraw20: return ViewModels.QuizViewModels.HintVisibility.AlmostHidden;
                default: return ViewModels.QuizViewModels.HintVisibility.Hidden;
            }
        }
    }
}
