/*
 * Runs a grammar drill: loads the sentences tied to one grammar entry, wraps each with its words,
 * and shows a randomly chosen sentence as a fill-in question. Initialize must finish before
 * QuestionAnswered, because it creates the random generator and the sentence list that later draws
 * use. After each answer short of passing, another sentence is drawn. The third correct answer
 * records progress, starts a server sync and raises QuizDone. Hints come from the grammar's
 * expindex at start and from hint2 after the first correct answer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Model.Loader;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;

namespace J5.Model
{
    public class GramCramQuizModel : QuizModel
    {
        private J5.Model.SQLEntities.Gr grammar;
        /// <summary>
        /// Correct answers needed to finish. Wrong answers neither count toward it nor reset
        /// numAnsweredCorrectly.
        /// </summary>
        private int numAnsweredCorrectlyNeededToPass = 3;
        private int numAnsweredCorrectly = 0;
        private int lastShownSentIndex;
        private Random random;
        private List<SentData> sents;
        private string currentLessonSummary;

        public override event EventHandler<EventArgs> QuizWillClose;
        public override event EventHandler<EventArgs> ViewLoaded;
        public override event EventHandler<EventArgs> QuizDone;
        public override event EventHandler<EventArgs> HintChanged;
        public override event EventHandler<EventArgs> InstructionUpdated;
        public override event EventHandler<EventArgs> HintDidClose;

        public GramCramQuizModel(Gr grammar)
        {
            this.grammar = grammar;
        }

        public override async Task Initialize()
        {
            var sents = new List<SQLEntities.S>();
            if (App.OldData)
            {
                sents = await J3Migration.GetSentsViaThreeSTableForJ3Data(grammar).ConfigureAwait(false);
            }
            else
            {
                sents = await DB.GetSentsForGram(grammar.pk).ConfigureAwait(false);
            }
            this.sents = new List<SentData>();
            sents.ForEach(o => this.sents.Add(new SentData(o)));
            random = new Random();
            // Random.Next(Count) gives an index from 0 to Count-1. With no sentences it returns 0
            // and the indexing below throws, so the grammar needs at least one sentence.
            lastShownSentIndex = random.Next(this.sents.Count);
            var sent = this.sents[lastShownSentIndex];

            // A QUESTIONFORMATSENT setting of 1 selects SPFBlankInSentence; any other value
            // selects SPFBlankInConj.
            var mode = DB.Settings.QUESTIONFORMATSENT == 1 ? QuizMode.SPFBlankInSentence : QuizMode.SPFBlankInConj;
            SetDataForMode(null, this, null, sent, mode, 0, false, null, null);
            currentLessonSummary = "Gram Cram: " + grammar.title;


            if (HintAvailable())
            {
                await ShowHint().ConfigureAwait(false);
            }
        }

        public override void RunCodeBeforeQuizIsClosedViaBackButton()
        {
            QuizWillClose?.Invoke(this, new EventArgs());
        }

        #region Counters, Streaks, and Progress Bar

        public override void QuestionAnswered(bool correctly)
        {
            if (correctly)
            {
                numAnsweredCorrectly++;
            }


            // The equality test ends the quiz exactly on the third correct answer, and the method
            // returns before drawing another sentence. The progress and hint calls block on their
            // tasks through GetResult.
            if (numAnsweredCorrectly == numAnsweredCorrectlyNeededToPass)
            {
                ProgressModel.InitializeProgressForGrammar(grammar).GetAwaiter().GetResult();
                J5.Server.ServerProgressHelper.SyncFireAndForget();
                QuizDone?.Invoke(this, new EventArgs());
                return;
            }
            else if (grammar.hint2 > 0 && numAnsweredCorrectly == 1)
            {
                // hint2 replaces the current hint only on the first correct answer, and only when
                // it is positive.
                Hint = DB.GetHint(grammar.hint2).GetAwaiter().GetResult();
                HintChanged?.Invoke(this, new EventArgs());
            }

            var currentSent = lastShownSentIndex;
            var i = 0;
            // Redraws up to ten times to avoid repeating the last sentence. With a single sentence
            // every draw matches, so after ten tries that same sentence is shown again.
            while (i < 10 && currentSent == lastShownSentIndex)
            {
                lastShownSentIndex = random.Next(sents.Count);
                i++;
            }

            var sent = sents[lastShownSentIndex];
            var mode = DB.Settings.QUESTIONFORMATSENT == 1 ? QuizMode.SPFBlankInSentence : QuizMode.SPFBlankInConj;

            SetDataForMode(null, this, null, sent, mode, 1, false, null, null);
        }

        public override void SetProgress()
        {
            // Stores the share of the three required answers, truncated: two correct gives 66.67,
            // stored as 66.
            CompletionPercentage = (int)(numAnsweredCorrectly / (double)numAnsweredCorrectlyNeededToPass * 100);
        }

        #endregion

        public override void SetInstructionText(string instruction)
        {
            Instruction = instruction;
            InstructionUpdated?.Invoke(this, new EventArgs());
        }

        public override void RaiseViewLoaded()
        {
            ViewLoaded?.Invoke(this, new EventArgs());
        }

        public override string CurrentLessonSummary()
        {
            return this.currentLessonSummary;
        }

        public override void HintClosed()
        {
            // Passes the hint-closed notice on only when the question view is bound to a
            // SentPickerViewModel; any other binding context is ignored.
            var viewModel = this.QuestionContent.BindingContext as SentPickerViewModel;
            if (viewModel != null)
                viewModel.HintClosed();
        }

        public bool HintAvailable()
        {
            // A positive expindex means a hint exists, and ShowHint loads it by that key.
            return grammar.expindex > 0;
        }

        public async Task ShowHint()
        {
            var hint = await DB.GetHint(grammar.expindex).ConfigureAwait(false);
            Hint = hint;
            HintChanged?.Invoke(this, new EventArgs());
        }
    }

    public class SentData
    {
        public List<W> Ws;
        public S S;

        public SentData(S s)
        {
            S = s;
            // Loads the sentence's words synchronously by blocking on the database task, so each
            // SentData construction waits for its query.
            Ws = DB.GetWordsForSent(s).ConfigureAwait(false).GetAwaiter().GetResult();
        }
    }
}
