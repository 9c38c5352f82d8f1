/*
 * Runs a cram session over one group's words: each word has a cram level from 0 to MaxProg, words
 * are introduced one at a time, and each answer advances the word last asked. Initialize loads the
 * words and schedules the first LoadNext on the main thread; each QuestionAnswered then grades,
 * bumps the level and calls LoadNext again. When GetNextIndex returns -1, progress is initialized
 * for every word on a background task, a server sync starts and QuizDone is raised. Readings-page
 * and issue-report requests are passed to the QuizViewModel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Helpers;
using J5.Model.SQLEntities;
using J5.Server;
using J5.ViewModels;

namespace J5.Model
{
    public class WordCramQuizModel : QuizModel
    {
        /// <summary>
        /// Every unfinished introduced word must reach this level before a new word is introduced.
        /// </summary>
        const int ProgressBeforeAddingNext = 2;
        /// <summary>
        /// Level at which a word counts as finished and is no longer asked.
        /// </summary>
        const int MaxProg = 5;

        public override event EventHandler<EventArgs> QuizDone;
        public override event EventHandler<EventArgs> InstructionUpdated;
        public override event EventHandler<EventArgs> ViewLoaded;

        QuizViewModel quizViewModel;
        int groupId;
        List<W> words = new List<W>();
        /// <summary>
        /// Parallel to words: cramProgs[i] is the level of words[i], so both lists must keep the
        /// same order and length.
        /// </summary>
        List<int> cramProgs = new List<int>();
        /// <summary>
        /// Words at indexes below this have been introduced; GetNextIndex picks only among them or
        /// the next new one.
        /// </summary>
        int introducedCount;
        /// <summary>
        /// Index of the word now shown; QuestionAnswered credits this index, and GetNextIndex
        /// avoids repeating it when it can.
        /// </summary>
        int lastIndex = -1;
        Random random = new Random();
        string currentLessonSummary;
        OverrideAnswerGradeType overrideAnswerGradeType;

        public WordCramQuizModel(QuizViewModel quizViewModel, int groupId)
        {
            this.quizViewModel = quizViewModel;
            this.groupId = groupId;
        }

        public override async Task Initialize()
        {
            words = await DB.GetWords(groupId).ConfigureAwait(false);
            cramProgs = words.Select(o => 0).ToList();
            // ConfigureAwait(false) may leave this method off the UI thread, so the first question
            // is loaded through the main thread.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(LoadNext);
        }

        void LoadNext()
        {
            var nextIndex = GetNextIndex();
            // No word is left below MaxProg (also the case for an empty group), so stored progress
            // is set up and the quiz ends on a background task.
            if (nextIndex == -1)
            {
                Task.Run(async () =>
                {
                    foreach (var w in words)
                        await ProgressModel.InitializeProgressForW(w).ConfigureAwait(false);
                    ServerProgressHelper.SyncFireAndForget();
                    QuizDone?.Invoke(this, new EventArgs());
                });
                return;
            }

            lastIndex = nextIndex;
            var w = words[nextIndex];
            // The mode comes from the word's current level, so the same word is asked differently
            // as it advances.
            var mode = GetQuizModeForNext(w, cramProgs[nextIndex]);
            SetDataForMode(w, mode, cramProgs[nextIndex], true);
            currentLessonSummary = $"Cram {w.KJ}|{w.KShow} {mode}";
        }

        int GetNextIndex()
        {
            // All on an empty list is true, so a group with no words finishes at once.
            if (cramProgs.All(o => o >= MaxProg))
                return -1;

            var inProgress = Enumerable.Range(0, introducedCount).Where(i => cramProgs[i] < MaxProg).ToList();
            // Introduces a word when every unfinished introduced word is at level 2 or more; this
            // also holds when none are in progress, e.g. at the start, where index 0 is returned
            // and introducedCount becomes 1.
            if (introducedCount < words.Count && inProgress.All(i => cramProgs[i] >= ProgressBeforeAddingNext))
                return introducedCount++;

            // Prefers any unfinished word but the last one; if that one is the only unfinished
            // word it repeats. E.g. word 0 alone at level 1 is asked again until it reaches 2,
            // then word 1 is introduced.
            var candidates = inProgress.Where(i => i != lastIndex).ToList();
            if (candidates.Count == 0)
                candidates = inProgress;
            return candidates[random.Next(candidates.Count)];
        }

        QuizMode GetQuizModeForNext(W w, int prog)
        {
            // Words with empty or kana-only KJ skip the KJ-based modes: level 0 is KOnlyShow, odd
            // levels KOnlyToE, even levels 2 and 4 EToKOnly.
            if (string.IsNullOrEmpty(w.KJ) || KanaHelper.IsKanaOnlyWord(w.KJ))
            {
                if (prog == 0)
                    return QuizMode.KOnlyShow;
                return prog % 2 == 1 ? QuizMode.KOnlyToE : QuizMode.EToKOnly;
            }

            // GetNextIndex returns only words below MaxProg, so default here covers level 4.
            switch (prog)
            {
                case 0:
                    return QuizMode.KjShow;
                case 1:
                    return QuizMode.KjAndKToE;
                case 2:
                    return QuizMode.EAndKToDraw;
                case 3:
                    return QuizMode.KjToKToE;
                default:
                    return QuizMode.EToKToDraw;
            }
        }

        public override void QuestionAnswered(bool correctly)
        {
            // A pending override changes the grade only when it disagrees, and is cleared after
            // this one answer so it never carries over.
            if (correctly && overrideAnswerGradeType == OverrideAnswerGradeType.SetAsIncorrect)
                correctly = false;
            else if (!correctly && overrideAnswerGradeType == OverrideAnswerGradeType.SetAsCorrect)
                correctly = true;
            overrideAnswerGradeType = OverrideAnswerGradeType.None;

            // Wrong answers leave the level unchanged; levels never go down.
            if (correctly && cramProgs[lastIndex] < MaxProg)
                cramProgs[lastIndex]++;

            LoadNext();
        }

        public override void SetProgress()
        {
            // Share of all reachable levels, truncated: e.g. 3 words at levels 5, 2 and 0 give
            // 7*100/15 = 46; an empty group reports 100.
            CompletionPercentage = words.Count == 0 ? 100 : (int)(cramProgs.Sum() * 100.0 / (words.Count * MaxProg));
        }

        public override void RaiseViewLoaded()
        {
            ViewLoaded?.Invoke(this, new EventArgs());
        }

        public override void SetInstructionText(string instruction)
        {
            Instruction = instruction;
            InstructionUpdated?.Invoke(this, new EventArgs());
        }

        public override void SegueToReadingsPage(string kj)
        {
            quizViewModel.SequeToKanjiDetailsPage(kj);
        }

        public override void ShowReportIssueView(string quizSummary, string errorMessage)
        {
            quizViewModel.ShowReportIssueView(quizSummary, errorMessage);
        }

        /// <summary>
        /// Both overrides apply only to the next QuestionAnswered call.
        /// </summary>
        public override void OverrideAnswerCountAsCorrect()
        {
            overrideAnswerGradeType = OverrideAnswerGradeType.SetAsCorrect;
        }

        public override void OverrideAnswerCountAsIncorrect()
        {
            overrideAnswerGradeType = OverrideAnswerGradeType.SetAsIncorrect;
        }

        public override string CurrentLessonSummary()
        {
            return currentLessonSummary;
        }
    }
}
