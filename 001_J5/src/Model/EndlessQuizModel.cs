/*
 * Runs an open-ended word review that keeps choosing the next question until nothing is left to
 * show. Each LoadNext fetches the past-due word progress rows and picks from one of three sources.
 * With more than 30 due it takes the lowest-id item. After three past-due picks in a row it takes
 * a new or recently due cramming word. Otherwise it picks at random among the ten most overdue.
 * The pick is stored in lastData, rendered through SetDataForMode, and QuestionAnswered applies
 * any grade override, records progress for lastData and queues the next LoadNext on the main
 * thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Model.SQLEntities;
using J5.Server;
using J5.Utilities;
using J5.ViewModels;
using J5.Views.QuizViews;
using Xamarin.Forms.Xaml;

namespace J5.Model
{
    public class EndlessQuizModel : QuizModel, IQuestionViewDelegate
    {
        public override event EventHandler<EventArgs> QuizDone;
        public override event EventHandler<EventArgs> InstructionUpdated;
        public override event EventHandler<EventArgs> ViewLoaded;
        public override event EventHandler<EventArgs> InstructionImageChanged;

        /// <summary>
        /// Words with no usable schedule, in database order; GetNextCrammingWord takes them from
        /// the front, so each word is introduced at most once per model instance.
        /// </summary>
        List<W> unlearnedWordsInOrder = new List<W>();
        /// <summary>
        /// Raised by the background task after the list is filled; volatile so the polling loop on
        /// another thread sees the change.
        /// </summary>
        volatile bool unlearnedWordsListSet;

        /// <summary>
        /// Past-due count taken at construction; the base that SetProgress measures completion
        /// against.
        /// </summary>
        int initialProgCount;

        /// <summary>
        /// Sync_Freq sets loads between syncs; after one less than Show_New_At_Least_Every_Num
        /// past-due picks in a row a cramming pick is forced; Max_Show_Q_Freq is the size of the
        /// recent list that filtering avoids repeating.
        /// </summary>
        int Sync_Freq = 3;
        int Show_New_At_Least_Every_Num = 4;
        int Max_Show_Q_Freq = 1;

        /// <summary>
        /// Review dates before this count as never scheduled; it is also the lower bound of every
        /// "all past-due" query.
        /// </summary>
        DateTime Min_Date = new DateTime(2000, 1, 1);

        List<Prog> recentProgs = new List<Prog>();

        System.Random random;

        string currentLessonSummary;

        QuizViewModel quizViewModel;

        OverrideAnswerGradeType overrideAnswerGradeType;

        /// <summary>
        /// questionBetweenSyncCount counts loads toward the next sync, lastData is the question on
        /// screen and is read by QuestionAnswered, and pastDueShownInARowCount counts consecutive
        /// past-due picks.
        /// </summary>
        int questionBetweenSyncCount;
        NextData lastData;
        int pastDueShownInARowCount;

        /// <summary>
        /// Starts three jobs without awaiting them: filling the unlearned list, loading the first
        /// question and recording the initial past-due count. They can finish in any order, so an
        /// early SetProgress may still see initialProgCount as 0 and report 0%.
        /// </summary>
        public EndlessQuizModel(QuizViewModel quizViewModel)
        {
            this.quizViewModel = quizViewModel;
            random = new System.Random();
            Task.Run(async () => await SetUnlearnedWordsList().ConfigureAwait(false));
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await LoadNext().ConfigureAwait(false));
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                                                        {
                                                            var allPastDueProgs = await GetPastDueWordProgs(Min_Date, DateTime.Now).ConfigureAwait(false);
                                                            initialProgCount = allPastDueProgs.Count;
                                                        });
        }

        /// <summary>
        /// A word counts as unlearned when it has no progress row or either direction's next review
        /// is before Min_Date. Each lookup blocks inside ForEach, and the results reach the shared
        /// list in one AddRange before the flag is raised.
        /// </summary>
        async Task SetUnlearnedWordsList()
        {
            List<W> tempList = new List<W>();
            var allWordsInOrder = await DB.GetAllWordsInOrder().ConfigureAwait(false);
            allWordsInOrder.ForEach(o => {
                var prog = DB.GetProg(o.PROG).GetAwaiter().GetResult();
                if (prog == null || prog.ETOK_NEXTR < Min_Date || prog.KTOE_NEXTR < Min_Date)
                    tempList.Add(o);
            });
            unlearnedWordsInOrder.AddRange(tempList);
            unlearnedWordsListSet = true;
        }

        /// <summary>
        /// Polls every 100 ms up to 10000 times (about 1000 seconds), then returns whether or not
        /// the list was set.
        /// </summary>
        async Task WaitUntilLearnedWordsListSet() 
        {
            for (int timeoutCount = 0; !unlearnedWordsListSet && timeoutCount < 10000; ++timeoutCount)
            {
                await Task.Delay(100).ConfigureAwait(false);
            }
        }

        async Task LoadNext()
        {
            NextData nextData = null;
            var allPastDueProgs = await GetPastDueWordProgs(Min_Date, DateTime.Now).ConfigureAwait(false);
            // Backlog mode: ignore randomness and the recent list and take the lowest id, skipping
            // only the previous question; with 31 due, 30 remain, so index 0 exists. This path
            // leaves pastDueShownInARowCount unchanged.
            if (allPastDueProgs.Count > 30)
            {
                var orderedList = (lastData?.Prog != null ? allPastDueProgs.Where(o => o.id != lastData.Prog.id).ToList() : allPastDueProgs).OrderBy(o => o.id).ToList();
                var selectedProg = orderedList[0];
                var selectedWord = await DB.GetWord(selectedProg.id).ConfigureAwait(false);
                // Quiz the direction that falls due first: EToKToDraw at draw level 5 when ETOK is
                // earlier, otherwise KjToKToE.
                if (selectedProg.ETOK_NEXTR < selectedProg.KTOE_NEXTR)
                    nextData = new NextData(selectedWord, selectedProg, QuizMode.EToKToDraw, true, 5);
                else
                    nextData = new NextData(selectedWord, selectedProg, QuizMode.KjToKToE, false);
            }
            else if (pastDueShownInARowCount == Show_New_At_Least_Every_Num - 1)
            {
                nextData = await GetNextCrammingWord().ConfigureAwait(false);
                pastDueShownInARowCount = 0;
            }
            else
            {
                nextData = await GetNextPastDueProg(allPastDueProgs).ConfigureAwait(false);
                // No past-due item survived filtering, so fall back to cramming; if that also
                // yields null, the quiz ends below.
                if (nextData == null)
                {
                    nextData = await GetNextCrammingWord().ConfigureAwait(false);
                    pastDueShownInARowCount = 0;
                }
                else
                {
                    pastDueShownInARowCount++;
                }
            }

            if (nextData == null)
            {
                QuizDone?.Invoke(this, new EventArgs());
                return;
            }

            // Kept for QuestionAnswered and for the backlog path's skip of the previous item.
            lastData = nextData; 

            SetDataForMode(nextData.W, nextData.Mode, nextData.DrawLevel, false);

            currentLessonSummary = $"Review 2.0 {nextData.W.KJ}|{nextData.W.KShow} {nextData.Mode}";

            // The counter starts at 0 and reaches 3 after three loads, so the fourth load syncs
            // and resets; after that a sync follows every fourth load. The sync is not awaited.
            if (questionBetweenSyncCount == Sync_Freq) 
            {
                ServerProgressHelper.SyncFireAndForget();
                questionBetweenSyncCount = 0;
            }
            else
            {
                questionBetweenSyncCount++;
            }
        }

        /// <summary>
        /// Sorts by the earlier of the two review dates, keeps the ten oldest, drops the recently
        /// shown one and picks at random among the rest. Returns null when nothing is due or
        /// nothing survives the filter.
        /// </summary>
        async Task<NextData> GetNextPastDueProg(List<Prog> allPastDueProgs)
        {
            if (allPastDueProgs.Count == 0)
                return null;
            var orderedList = allPastDueProgs.OrderBy(o => GetOldestNextRDateFromProg(o)).ToList();
            var filteredList = FilterProgListByRecents(orderedList.Take(10).ToList());
            if (filteredList.Count == 0)
                return null;
            var selectedProg = filteredList[random.Next(filteredList.Count)];
            var selectedWord = await DB.GetWord(selectedProg.id).ConfigureAwait(false);
            AddRecentWordToRecentList(selectedProg);
            if (selectedProg.ETOK_NEXTR < selectedProg.KTOE_NEXTR)
                return new NextData(selectedWord, selectedProg, QuizMode.EToKToDraw, true);
            return new NextData(selectedWord, selectedProg, QuizMode.KjToKToE, false);
        }

        /// <summary>
        /// If fewer than 3 items fell due in the last 60 seconds, it introduces the next unlearned
        /// word in KjShow mode, first waiting for the background list; an empty list returns null.
        /// Otherwise it picks at random among items due in the last 30 minutes, minus the recent
        /// one, so just-missed words come back quickly.
        /// </summary>
        async Task<NextData> GetNextCrammingWord()
        {
            var pastThirtySeconds = await GetPastDueWordProgs(DateTime.Now.AddSeconds(-60), DateTime.Now).ConfigureAwait(false);
            if (pastThirtySeconds.Count < 3)
            {
                App.Output($"--- brand new: {pastThirtySeconds.Count} ---");
                await WaitUntilLearnedWordsListSet().ConfigureAwait(false);
                if (unlearnedWordsInOrder.Count == 0)
                    return null;
                var nextWord = unlearnedWordsInOrder[0];
                unlearnedWordsInOrder.RemoveAt(0);
                // A new word may have no progress row yet; it is then shown with a null prog and
                // not added to the recent list.
                var prog = await DB.GetProg(nextWord.PROG).ConfigureAwait(false);
                if (prog != null)
                    AddRecentWordToRecentList(prog);
                return new NextData(nextWord, prog, QuizMode.KjShow, true);
            }

            var pastFewMin = await GetPastDueWordProgs(DateTime.Now.AddMinutes(-30), DateTime.Now).ConfigureAwait(false);
            var filteredList = FilterProgListByRecents(pastFewMin);
            filteredList.OrderBy(o => GetOldestNextRDateFromProg(o)).ToList();

            var nextProg = filteredList[random.Next(filteredList.Count)];
            var word = await DB.GetWord(nextProg.id).ConfigureAwait(false);
            AddRecentWordToRecentList(nextProg);
            if (nextProg.ETOK_NEXTR < nextProg.KTOE_NEXTR)
                return new NextData(word, nextProg, QuizMode.EToKToDraw, true);
            return new NextData(word, nextProg, QuizMode.KjToKToE, true);
        }

        /// <summary>
        /// Keeps only rows that belong to a word by matching each row id against the words' PROG
        /// values; the HashSet keeps each lookup constant-time.
        /// </summary>
        static async Task<List<Prog>> GetPastDueWordProgs(DateTime from, DateTime to)
        {
            var wordProgIds = new HashSet<int>((await DB.GetAllWordsInOrder().ConfigureAwait(false)).Select(o => o.PROG));
            return (await DB.GetPastDueProgs(from, to).ConfigureAwait(false)).Where(o => wordProgIds.Contains(o.id)).ToList();
        }

        /// <summary>
        /// Fixed-size queue: with Max_Show_Q_Freq at 1 it holds only the latest prog, so filtering
        /// blocks only an immediate repeat.
        /// </summary>
        void AddRecentWordToRecentList(Prog prog)
        {
            if (recentProgs.Count == Max_Show_Q_Freq)
                recentProgs.RemoveAt(0);
            recentProgs.Add(prog);
        }

        List<Prog> FilterProgListByRecents(List<Prog> inProgs)
        {
            inProgs = inProgs.Where(x => !recentProgs.Any(y => y.id == x.id)).ToList();
            return inProgs;
        }

        /// <summary>
        /// Unset dates (not after Min_Date) become year 2999, so they never win as the older date.
        /// For example, an ETOK of 2000-01-01 and a KTOE of yesterday gives yesterday. A row with
        /// both dates unset gets 2999 and sorts last.
        /// </summary>
        DateTime GetOldestNextRDateFromProg(Prog prog)
        {
            var nextR1 = prog.ETOK_NEXTR > Min_Date ? prog.ETOK_NEXTR : new DateTime(2999, 1, 1);
            var nextR2 = prog.KTOE_NEXTR > Min_Date ? prog.KTOE_NEXTR : new DateTime(2999, 1, 1);
            return nextR1 > nextR2 ? nextR2 : nextR1;
        }

        /// <summary>
        /// Empty override: this quiz ignores instruction images, unlike the base class.
        /// </summary>
        public override void ShowInstructionImage(string instructionText, string instructionImage)
        {
        }

        public override void InstructionImageClosed()
        {
        }

        public override void SegueToReadingsPage(string kj)
        {
            quizViewModel.SequeToKanjiDetailsPage(kj);
        }

        public override void ShowReportIssueView(string quizSummary, string errorString)
        {
            quizViewModel?.ShowReportIssueView(quizSummary, errorString);
        }

        /// <summary>
        /// The override is held until the next QuestionAnswered, which applies it once and clears
        /// it.
        /// </summary>
        public override void OverrideAnswerCountAsCorrect()
        {
            overrideAnswerGradeType = OverrideAnswerGradeType.SetAsCorrect;
        }

        public override void OverrideAnswerCountAsIncorrect()
        {
            overrideAnswerGradeType = OverrideAnswerGradeType.SetAsIncorrect;
        }

        public override void RaiseViewLoaded()
        {
            ViewLoaded?.Invoke(this, new EventArgs());
        }

        public override void QuestionAnswered(bool correctly)
        {
            if (correctly && overrideAnswerGradeType == OverrideAnswerGradeType.SetAsIncorrect)
                correctly = false;
            else if (!correctly && overrideAnswerGradeType == OverrideAnswerGradeType.SetAsCorrect)
                correctly = true;
            overrideAnswerGradeType = OverrideAnswerGradeType.None;

            // Saved without awaiting, with initialSeconds 1. A wrong answer or a level-0 direction
            // therefore falls due about one second later and can reappear through the cramming
            // pools.
            ProgressModel.SetProgressForW(lastData.W, correctly, lastData.EToK, 1).Forget();

            SetProgress();

            // Queued on the main thread so the next view is built there.
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () => await LoadNext().ConfigureAwait(false));
        }

        public override void SetInstructionText(string instruction)
        {
            Instruction = instruction;
            InstructionUpdated?.Invoke(this, new EventArgs());
        }

        public override string CurrentLessonSummary()
        {
            return currentLessonSummary;
        }

        public override async Task Initialize() { }

        /// <summary>
        /// Counts past-due rows off the UI thread, then sets the percentage on the main thread. For
        /// example, an initial count of 40 with 30 now due gives (40-30)/40*100 = 25. An initial
        /// count of zero yields 0 instead of a division.
        /// </summary>
        public override void SetProgress()
        {
            Task.Run(async () =>
            {
                var allPastDueProgs = await GetPastDueWordProgs(Min_Date, DateTime.Now).ConfigureAwait(false);
                var pastDueProgs = allPastDueProgs;
                Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
                {
                    if (initialProgCount == 0)
                        CompletionPercentage = 0;
                    else
                        CompletionPercentage = (int)(((initialProgCount - pastDueProgs.Count) * 1.0 / initialProgCount) * 100);
                });
            });
        }
    }
}
