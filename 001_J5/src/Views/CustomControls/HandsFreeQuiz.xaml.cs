/*
 * A spoken review quiz that stacks question cards above a Start/Pause button and moves to the next
 * card each time a question's audio finishes. It runs in one of two modes. With AutoNextMode off,
 * the bound Progs are sorted once into two queues, and ReviewNext draws from them at random. With
 * AutoNextMode on, AutoNext asks the database on each step for the most overdue item. Each
 * answer's progress is written back through ProgressModel and synced in batches. The cards, the
 * queues and the completion percentage are all fields shared across these methods, and nothing
 * starts until OnSizeAllocated has reported a usable size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Model;
using J5.Model.SQLEntities;
using Xamarin.Forms;
using System.Windows.Input;
using J5.Helpers;
using J5.Server;
using J5.ViewModels.CustomControls;

namespace J5.Views.CustomControls
{
    public partial class HandsFreeQuiz : ContentView
    {
        /// <summary>
        /// Bound list of progs to review; with AutoNextMode off it is read once, when the queues
        /// are built, and SetProgressUsingOriginalProgData later swaps in fresh copies of entries
        /// as they are answered.
        /// </summary>
        public static readonly BindableProperty ProgsProperty = BindableProperty.Create(
            "Progs", typeof(List<Prog>), typeof(HandsFreeQuiz), new List<Prog>(), BindingMode.TwoWay,
            propertyChanged: ProgsPropertyChanged);

        /// <summary>
        /// Copies each new bound value into the plain Progs property, which is what the rest of the
        /// class reads.
        /// </summary>
        private static void ProgsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (HandsFreeQuiz)bindable;
            control.Progs = (List<Prog>)newValue;
        }

        /// <summary>
        /// Holds the bound value; the handler above writes into it.
        /// </summary>
        public List<Prog> Progs { get; set; } = new List<Prog>();



        /// <summary>
        /// Chooses between database-driven scheduling (true) and the prebuilt queues (false); it is
        /// read in Initialize and on every call to Next.
        /// </summary>
        public static readonly BindableProperty AutoNextModeProperty =
            BindableProperty.Create("AutoNextMode", typeof(bool), typeof(HandsFreeQuiz),
            false, BindingMode.TwoWay, propertyChanged: AutoNextModePropertyChanged);

        public bool AutoNextMode { get; set; }

        private static void AutoNextModePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (HandsFreeQuiz)bindable;
            control.AutoNextMode = (bool)newValue;
        }


        /// <summary>
        /// Fraction of the starting queue that is done, from 0 to 1; it is recomputed by
        /// UpdateCompletionPercent.
        /// </summary>
        public static readonly BindableProperty PercentCompleteProperty =
            BindableProperty.Create(
                "PercentComplete", typeof(double), typeof(HandsFreeQuiz),
                0d, BindingMode.TwoWay, propertyChanged: PercentCompletePropertyChanged);

        public double PercentComplete { get; set; }

        private static void PercentCompletePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (HandsFreeQuiz)bindable;
            control.PercentComplete = (double)newValue;
        }


        /// <summary>
        /// Optional command run through Execute every time PercentComplete changes, so the host can
        /// refresh its progress display.
        /// </summary>
        public static readonly BindableProperty CompletionPercentUpdatedCommandProperty =
            BindableProperty.Create("CompletionPercentUpdatedCommand", typeof(ICommand),
                typeof(HandsFreeQuiz), null,
                propertyChanged: null,
                defaultBindingMode: BindingMode.OneWay);


        public ICommand CompletionPercentUpdatedCommand
        {
            get { return (ICommand)GetValue(CompletionPercentUpdatedCommandProperty); }
            set { SetValue(CompletionPercentUpdatedCommandProperty, value); }
        }

        private List<ReviewData> reviewDatas = new List<ReviewData>();

        /// <summary>
        /// The last two items shown. AutoNext skips both of their prog ids so that one prog does
        /// not repeat right away; ReviewNext compares only the last one's W.
        /// </summary>
        private ReviewData lastReviewData;
        private ReviewData twoAgoReviewData;

        private double width;
        private double height;

        /// <summary>
        /// Gate for Next: while false, both AutoNext and ReviewNext return without doing anything.
        /// </summary>
        private bool playing;

        private double questionXLocation; // Location of question buttons

        private double startButtonLocation;          // Bottom button that says "start", then "pause"
        private double currentButtonLocation;        // Current question
        private double lastButtonLocation;           // Last question
        private double twoAgoButtonLocation;         // Two questions ago
        private double threeAgoButtonLocation;       // Three questions ago

        private double startStopButtonHeight = 62;   // Start/Stop/Pause button height
        private double questionButtonHeight = 150;   // Question button height

        private double paddingBetweenQuestions = 15;

        /// <summary>
        /// How many card slots fit above the start button; MoveOldQuestionsUpOrRemove uses it to
        /// set how much each card fades per step.
        /// </summary>
        private int maxQuestionsToShow;

        private Random random = new Random();

        /// <summary>
        /// Queue drawn from first by ReviewNext; reviewDatasGroup2 is used only once this one is
        /// empty.
        /// </summary>
        private List<ReviewData> reviewDatasGroup1 = new List<ReviewData>();
        private List<ReviewData> fallBackList = new List<ReviewData>();

        private List<ReviewData> reviewDatasGroup2 = new List<ReviewData>();

        /// <summary>
        /// Cards on screen, with their layout offsets and current opacity; it is rebuilt by every
        /// call to MoveOldQuestionsUpOrRemove.
        /// </summary>
        private List<ShownQuestionData> shownQuestions = new List<ShownQuestionData>();

        /// <summary>
        /// View model of the newest card, so the start button can resume it instead of moving on.
        /// </summary>
        private HandsFreeQuestionViewModel lastHandsFreeQuestionVM;

        /// <summary>
        /// Size of both queues when they were built; it is the denominator of PercentComplete.
        /// </summary>
        private int originalCount;

        /// <summary>
        /// Also serves as the "already initialized" flag checked in OnSizeAllocated.
        /// </summary>
        private CustomButton startStopButton;

        /// <summary>
        /// Answers counted since the last sync; it resets at five.
        /// </summary>
        private int serverSyncCount;

        /// <summary>
        /// Caches filled the first time AutoNext runs, so the full prog and word tables are loaded
        /// only once per control.
        /// </summary>
        private List<Prog> allProgs;
        private List<W> allWords;

        private List<W> allLearnedWords = new List<W>();

        public HandsFreeQuiz()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Works out the fixed vertical slots from the bottom up, each one a card height plus
        /// padding above the one below. For example, a height of 800 gives a start button at 738,
        /// card slots at 573, 408, 243 and 78, and maxQuestionsToShow = floor(738 / 165) = 4.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height); //must be called
            // Sizes of zero or less can be reported before layout is final; they are ignored so
            // that the slots are never built from them.
            if (width > 0 && height > 0)
            {
                this.width = width;
                this.height = height;

                startButtonLocation = this.height - startStopButtonHeight;
                currentButtonLocation = startButtonLocation - paddingBetweenQuestions - questionButtonHeight;
                lastButtonLocation = currentButtonLocation - paddingBetweenQuestions - questionButtonHeight;
                twoAgoButtonLocation = lastButtonLocation - paddingBetweenQuestions - questionButtonHeight;
                threeAgoButtonLocation = twoAgoButtonLocation - paddingBetweenQuestions - questionButtonHeight;

                maxQuestionsToShow = (int)Math.Floor((startButtonLocation / (questionButtonHeight + paddingBetweenQuestions)));

                // Initialization waits for the first real size, because the button and card widths
                // depend on it, and it runs only once.
                if (startStopButton == null)
                {
                    Initialize();
                }
            }
        }

        /// <summary>
        /// With AutoNextMode off, the review queues are built from Progs before the Start button
        /// appears. In auto mode, nothing is prepared in advance.
        /// </summary>
        private void Initialize()
        {
            if (!AutoNextMode)
            {
                // Convert Progs into ReviewData list
                ConvertProgsIntoReviewDatas(Progs, AutoNextMode);
            }

            AddStartStopButton();
        }

        /// <summary>
        /// Called from outside when the hosting view closes. It pushes pending progress, stops the
        /// Next chain and pauses the audio of every visible card.
        /// </summary>
        public void ParentViewClosing()
        {
            // Sync progress if needed
            ServerProgressHelper.SyncFireAndForget();

            playing = false;
            shownQuestions.ForEach(o =>
            {
                o.Question.ViewModel.Pause();
            });
        }

        /// <summary>
        /// Centers the start button in the bottom slot. For example, on a phone 700 wide the button
        /// is 600 wide at x = 50.
        /// </summary>
        private void AddStartStopButton()
        {
            double buttonWidth = App.IsTablet ? width * 0.6666666666666666 : width * 0.8571428571428571;
            double startingX = (width - buttonWidth) / 2;

            startStopButton = new CustomButton()
            {
                BackgroundColor = Theme.ButtonBackgroundColor,
                Text = "Start",
                FontFamily = App.EnglishFont,
                CornerRadius = 12,
                TextColor = Color.White
            };
            // This one handler toggles between Start, Pause and Resume.
            startStopButton.Clicked += Start_Stop_Button_Clicked;

            AbsoluteLayout.SetLayoutBounds(startStopButton, new Rectangle(startingX, startButtonLocation, buttonWidth, startStopButtonHeight));
            Layout.Children.Add(startStopButton);
        }

        /// <summary>
        /// Counts as done every item no longer in either queue. For example, with originalCount 10
        /// and 3 + 2 items left, PercentComplete becomes 5 / 10 = 0.5. Items added back by
        /// AddReviewBackToListIfNeeded lower the value again.
        /// </summary>
        private void UpdateCompletionPercent()
        {
            var count = reviewDatasGroup1.Count + reviewDatasGroup2.Count;
            var completed = originalCount - count;
            PercentComplete = completed * 1.0 / originalCount;
            Execute(CompletionPercentUpdatedCommand);
        }

        /// <summary>
        /// Single step forward, sent to the scheduler for the current mode.
        /// </summary>
        private void Next()
        {
            if (AutoNextMode)
            {
                AutoNext();
            }
            else
            {
                ReviewNext();
            }
        }

        // Called if we're using default auto-review, based on spacedrep scheduling
        private void AutoNext()
        {
            // Get shortcut variables we use later
            if (allProgs == null)
            {
                // Blocking database reads; only prog ids ending in "_W" or "_S" are kept for the
                // never-scheduled fallback further down.
                allProgs = DB.GetAllProgs().ConfigureAwait(false).GetAwaiter().GetResult();
                allProgs = allProgs.Where(o => o.CLOUDUNID.EndsWith("_W") || o.CLOUDUNID.EndsWith("_S")).ToList();
            }

            if (allWords == null)
            {
                allWords = DB.GetAllWordsOnce().ConfigureAwait(false).GetAwaiter().GetResult();
            }

            // Don't go if paused
            if (playing)
            {
                ReviewData rd = null;

                // Cutoff for next-review times: only values after it and before now count as due,
                // and values before it are picked up by the fallback.
                var minDateTime = new DateTime(2007, 1, 1);

                // First, determine if any progs are due today.
                var useLastProgId = lastReviewData == null ? -1 : lastReviewData.prog.id;
                var useTwoAgoProgId = twoAgoReviewData == null ? -1 : twoAgoReviewData.prog.id;

                // Check for terms or sentences (no grammars)
                var progs = DB.GetPastDueProgs(DateTime.Now, minDateTime)
                    .GetAwaiter().GetResult();

                // Make sure we don't show the same one twice in a row!
                progs = progs.Where(o => o.id != useLastProgId && o.id != useTwoAgoProgId).ToList();

                // Keeps a prog if either direction is due, because the direction is chosen
                // afterwards.
                progs = progs.Where(o =>
                    (o.ETOK_NEXTR > minDateTime && o.ETOK_NEXTR < DateTime.Now) ||
                    (o.KTOE_NEXTR > minDateTime && o.KTOE_NEXTR < DateTime.Now)).ToList();

                // First pass considers only "_W" progs; the second pass, below, tries "_S" progs.
                progs = progs.Where(o => o.CLOUDUNID.EndsWith("_W")).ToList();

                if (progs.Any())
                {
                    // Finds the most overdue prog in each direction. For example, an ETOK due at
                    // 9:00 and a KTOE due at 8:00 select the KTOE prog, with minWordWasETOK false.
                    var prog1 = progs.Where(o => o.ETOK_NEXTR > minDateTime && o.ETOK_NEXTR < DateTime.Now).OrderBy(o => o.ETOK_NEXTR).FirstOrDefault();
                    var prog2 = progs.Where(o => o.KTOE_NEXTR > minDateTime && o.KTOE_NEXTR < DateTime.Now).OrderBy(o => o.KTOE_NEXTR).FirstOrDefault();

                    var minWordWasETOK = prog2 == null || (prog1 != null && prog1.ETOK_NEXTR < prog2.KTOE_NEXTR);

                    rd = new ReviewData(
                            minWordWasETOK ? prog1 : prog2,
                            minWordWasETOK, allProgs, allWords, false);
                }

                if (rd == null)
                {
                    // Check for grammars
                    progs = DB.GetPastDueProgs(DateTime.Now, minDateTime)
                        .GetAwaiter().GetResult();

                    // Make sure we don't show the same one twice in a row!
                    progs = progs.Where(o => o.id != useLastProgId && o.id != useTwoAgoProgId).ToList();

                    progs = progs.Where(o =>
                        (o.ETOK_NEXTR > minDateTime && o.ETOK_NEXTR < DateTime.Now) ||
                        (o.KTOE_NEXTR > minDateTime && o.KTOE_NEXTR < DateTime.Now)).ToList();

                    progs = progs.Where(o => o.CLOUDUNID.EndsWith("_S")).ToList();

                    if (progs.Any())
                    {
                        var prog1 = progs.Where(o => o.ETOK_NEXTR > minDateTime && o.ETOK_NEXTR < DateTime.Now).OrderBy(o => o.ETOK_NEXTR).FirstOrDefault();
                        var prog2 = progs.Where(o => o.KTOE_NEXTR > minDateTime && o.KTOE_NEXTR < DateTime.Now).OrderBy(o => o.KTOE_NEXTR).FirstOrDefault();

                        var minWordWasETOK = prog2 == null || (prog1 != null && prog1.ETOK_NEXTR < prog2.KTOE_NEXTR);

                        rd = new ReviewData(
                                minWordWasETOK ? prog1 : prog2,
                                minWordWasETOK, allProgs, allWords, false);
                    }
                }

                // With nothing due, the prog with the lowest id is taken from those whose
                // next-review time in one direction is before the cutoff. The ETOK direction wins
                // only when its prog id is lower or when no KTOE candidate exists.
                if (rd == null)
                {
                    var prog1 = allProgs
                        .Where(o => o.id != useLastProgId && o.id != useTwoAgoProgId && o.ETOK_NEXTR < minDateTime)
                        .OrderBy(o => o.id).FirstOrDefault();

                    var prog2 = allProgs
                        .Where(o => o.id != useLastProgId && o.id != useTwoAgoProgId && o.KTOE_NEXTR < minDateTime)
                        .OrderBy(o => o.id).FirstOrDefault();

                    Prog useProg = null;

                    bool minWordWasETOK = false;

                    // Decide what word we want to use, based on whether just hit "next", or if this is the initial load
                    if (prog1 != null && prog2 == null ||
                        prog1 != null && prog2 != null && prog1.id < prog2.id)
                    {
                        minWordWasETOK = true;
                        useProg = prog1;
                    }
                    else if (prog2 != null)
                    {
                        useProg = prog2;
                    }

                    if (useProg != null)
                    {
                        rd = new ReviewData(useProg, minWordWasETOK, allProgs, allWords, false);
                    }
                }

                // The history shifts even when rd is null, so the two-back exclusion always
                // reflects the last two results.
                twoAgoReviewData = lastReviewData;
                lastReviewData = rd;

                // No candidate was found, so the session ends: progress is synced and the button
                // is turned into a disabled "Done!" label.
                if (rd == null)
                {
                    ServerProgressHelper.SyncFireAndForget();

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        startStopButton.Text = "Done!";
                        startStopButton.TextColor = Theme.AffirmativeButtonColor;
                        startStopButton.BackgroundColor = Color.Transparent;
                        startStopButton.IsEnabled = false;
                    }
                    );

                    return; // We've reviewed all currently due words and grammars.  Time to add new ones!
                }

                // Old cards have to move up before the new card goes into the current slot;
                // otherwise the new card would be shifted too.
                MoveOldQuestionsUpOrRemove();

                // Add new question, ping interface
                AddQuestionButton(rd);

                // Every visible card marked wrong or missed is put into reviewDatasGroup2 once. In
                // auto mode this changes only the completion percent, since AutoNext picks from
                // the database.
                shownQuestions.ForEach(o =>
                {
                    if (o.ReviewData.AnsweredIncorrectly || o.ReviewData.MissedQuestion)
                    {
                        AddReviewBackToListIfNeeded(o.ReviewData);
                    }
                });
            }
        }

        // Called if we're using the "hit next" auto-review
        private void ReviewNext()
        {
            // Don't go if paused
            if (playing)
            {
                // Draws at random until the pick's W differs from the last one, giving up after 10
                // tries. When lastReviewData is null, all 10 draws are made and the last one is
                // used; with one item left, it may repeat.
                int count = 0;

                ReviewData newReviewData = null;

                while ((newReviewData == null ||
                        lastReviewData == null ||
                        newReviewData.W == lastReviewData.W) && count < 10)
                {
                    // Get next review data
                    newReviewData = reviewDatasGroup1.Any() ? reviewDatasGroup1[random.Next(reviewDatasGroup1.Count)] :
                        (reviewDatasGroup2.Any() ? reviewDatasGroup2[random.Next(reviewDatasGroup2.Count)] : null);

                    count++;
                }

                // Items are not removed here; they leave the queues only in AudioFinishedPlaying,
                // so an unanswered item can be drawn again.
                lastReviewData = newReviewData;

                if (newReviewData == null)
                {
                    ServerProgressHelper.SyncFireAndForget();

                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        startStopButton.Text = "Done!";
                        startStopButton.TextColor = Theme.AffirmativeButtonColor;
                        startStopButton.BackgroundColor = Color.Transparent;

                        startStopButton.IsEnabled = false;
                    }
                    );

                    return; // We've reviewed all currently due words and grammars.  Time to add new ones!
                }

                MoveOldQuestionsUpOrRemove();

                // Add new question, ping interface
                AddQuestionButton(newReviewData);

                shownQuestions.ForEach(o =>
                {
                    if (o.ReviewData.AnsweredIncorrectly || o.ReviewData.MissedQuestion)
                    {
                        AddReviewBackToListIfNeeded(o.ReviewData);
                    }
                });
            }
        }

        /// <summary>
        /// Contains prevents an item from being added twice. The percent is updated only when
        /// something was actually added.
        /// </summary>
        private void AddReviewBackToListIfNeeded(ReviewData reviewData)
        {
            if (!reviewDatasGroup2.Contains(reviewData))
            {
                reviewDatasGroup2.Add(reviewData);
                UpdateCompletionPercent();
            }
        }

        /// <summary>
        /// Flips the playing state first, so that Next sees the new value.
        /// </summary>
        private void Start_Stop_Button_Clicked(object sender, EventArgs e)
        {
            playing = !playing;

            if (playing) // We just hit start
            {
                // If the newest card was paused before its answer appeared, resuming plays that
                // answer instead of skipping ahead to a new card.
                if (lastHandsFreeQuestionVM != null && lastHandsFreeQuestionVM.Paused && !lastHandsFreeQuestionVM.AnswerShown)
                {
                    lastHandsFreeQuestionVM.ShowAnswerAndPlayAudio();
                }
                else
                {
                    Next();
                }

                startStopButton.Text = "Pause";
            }
            else // We just hit pause
            {
                // On pause, progress is synced and every visible card's audio stops.
                ServerProgressHelper.SyncFireAndForget();

                shownQuestions.ForEach(o =>
                {
                    o.Question.ViewModel.Pause();
                });

                startStopButton.Text = "Resume";
            }
        }

        /// <summary>
        /// Places the new card in the current slot, just above the start button. For example, on a
        /// phone 700 wide it is 650 wide at x = 25.
        /// </summary>
        private void AddQuestionButton(ReviewData reviewData)
        {
            double buttonWidth = App.IsTablet ? width * 0.9444444444444444 : width * 0.9285714285714286;
            this.questionXLocation = (width - buttonWidth) / 2;

            HandsFreeQuestion questionButton = new HandsFreeQuestion(reviewData, this);
            // Starts fully transparent; the fade-in below runs after 200 ms, takes 150 ms and is
            // not awaited.
            questionButton.Opacity = 0.0;

            lastHandsFreeQuestionVM = questionButton.ViewModel;

            AbsoluteLayout.SetLayoutBounds(questionButton, new Rectangle(questionXLocation, currentButtonLocation, buttonWidth, questionButtonHeight));
            Layout.Children.Add(questionButton);

            // The stored opacity of 1.0 is the value MoveOldQuestionsUpOrRemove lowers on each
            // step, independent of how far the fade animation has got.
            shownQuestions.Add(new ShownQuestionData(questionButton, reviewData, currentButtonLocation, 1.0));

            // Fade in question
            var task = Task.Run(async () =>
            {
                await Task.Delay(200).ConfigureAwait(false);
                await questionButton.FadeTo(1.0, 150).ConfigureAwait(false);
            });
        }

        /// <summary>
        /// Called with the item whose audio has ended. It records the item as answered correctly,
        /// drops it from both queues, syncs on every fifth answer and then schedules Next on the
        /// main thread, which keeps the session going on its own.
        /// </summary>
        public void AudioFinishedPlaying(ReviewData reviewData)
        {
            SetProgressUsingOriginalProgData(reviewData, false);

            reviewDatasGroup1.Remove(reviewData);
            reviewDatasGroup2.Remove(reviewData);

            UpdateCompletionPercent();

            serverSyncCount++;
            Console.WriteLine($"count before sync: {serverSyncCount}");

            if (serverSyncCount == 5)
            {
                ServerProgressHelper.SyncFireAndForget();

                serverSyncCount = 0;
            }

            Device.BeginInvokeOnMainThread(async () =>
            {
                Next();
            });
        }

        /// <summary>
        /// Records the result again with the gotWrong flag passed in, using the same
        /// backup-then-apply steps as a normal answer.
        /// </summary>
        public void Question_GotWrongButtonHit(ReviewData reviewData, bool gotWrong)
        {
            SetProgressUsingOriginalProgData(reviewData, gotWrong);
        }

        /// <summary>
        /// Only restores the prog from backupProg; no new result is applied.
        /// </summary>
        public void Question_Missed(ReviewData reviewData, bool missed)
        {
            ProgressModel.ResetProgressToBackup(reviewData.prog.id, reviewData.backupProg).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Restores the prog from backupProg and then applies the result: voc and conj items go
        /// through SetProgressForW, gram items through SetProgressForGram. The console lines around
        /// these calls log the ETOK state before and after for words.
        /// </summary>
        private void SetProgressUsingOriginalProgData(ReviewData reviewData, bool gotWrong)
        {
            if (reviewData.EToK && reviewData.W != null)
            {
                // Temp
                var stuff = DB.GetProg(reviewData.W.PROG).GetAwaiter().GetResult();

                Console.WriteLine($"Before reset: {reviewData.W.J} - {stuff.ETOK_PASS} - {stuff.ETOK_NEXTR}");
            }

            // Applying the result to the backup, not to the current state, means each call starts
            // from the same saved progress.
            ProgressModel.ResetProgressToBackup(reviewData.prog.id, reviewData.backupProg).GetAwaiter().GetResult();

            if (reviewData.EToK && reviewData.W != null)
            {
                // Temp
                var stuff = DB.GetProg(reviewData.W.PROG).GetAwaiter().GetResult();

                Console.WriteLine($"After reset: {reviewData.W.J} - {stuff.ETOK_PASS} - {stuff.ETOK_NEXTR}");
            }

            switch (reviewData.ProgType)
            {
                case ProgType.voc:
                case ProgType.conj:

                    // Temp
                    if (reviewData.EToK)
                    {
                        var stuff = DB.GetProg(reviewData.W.PROG).GetAwaiter().GetResult();

                        Console.WriteLine($"{reviewData.W.J}: before: {stuff.ETOK_NEXTR}");
                    }
                    else
                    {
                        Console.WriteLine($"{reviewData.W.J}: not e to k");
                    }

                    ProgressModel.SetProgressForW(reviewData.W, !gotWrong, reviewData.EToK, 15).GetAwaiter().GetResult();

                    if (reviewData.EToK)
                    {
                        var stuff = DB.GetProg(reviewData.W.PROG).GetAwaiter().GetResult();

                        Console.WriteLine($"{reviewData.W.J}:  next: {stuff.ETOK_NEXTR}");
                    }

                    break;
                case ProgType.gram:

                    ProgressModel.SetProgressForGram(reviewData.Grammar, !gotWrong, reviewData.EToK).GetAwaiter().GetResult();

                    break;
            }

            // Replaces the matching entry in Progs with a fresh database read at the same index,
            // so the bound list shows the new schedule; if the prog is not found, the list is left
            // as it is.
            var indexOfProg = Progs.IndexOf(reviewData.prog);
            if (indexOfProg > -1)
            {
                Progs.RemoveAt(indexOfProg);
                var newProg = DB.GetProg(reviewData.prog.id).GetAwaiter().GetResult();
                Progs.Insert(indexOfProg, newProg);
            }
        }

        /// <summary>
        /// Moves every card up one slot (card height plus padding, here 165) and removes a card
        /// once its top would be at or above 0. With slots at 573 and an opacity step of 1/4, a
        /// card goes to 408, 243 and 78 at opacities 0.75, 0.5 and 0.25, then is removed.
        /// </summary>
        private void MoveOldQuestionsUpOrRemove()
        {
            List<ShownQuestionData> newShownQuestionsList = new List<ShownQuestionData>();

            shownQuestions.ForEach(o =>
            {
                bool shouldRemove = false;
                // TranslatedYLocation adds up across calls, so the test below measures the card's
                // total offset from where it was first placed.
                double editedTranslatedYLocation = -1 * (questionButtonHeight + paddingBetweenQuestions);
                o.TranslatedYLocation = o.TranslatedYLocation + editedTranslatedYLocation;
                if ((o.OriginalYLocation + o.TranslatedYLocation) > 0)
                {
                    newShownQuestionsList.Add(o);
                }
                else
                {
                    shouldRemove = true;
                    Layout.Children.Remove(o.Question);
                }

                if (!shouldRemove)
                {
                    // Slide and fade run as separate background tasks that are not awaited, so
                    // both animations run at once.
                    var task1 = Task.Run(async () =>
                    {
                        await o.Question.TranslateTo(0, o.TranslatedYLocation, 250).ConfigureAwait(false);
                    });

                    var task2 = Task.Run(async () =>
                    {
                        var opacityDecrement = 1.0 / maxQuestionsToShow;
                        o.Opacity = o.Opacity - opacityDecrement;
                        await o.Question.FadeTo(o.Opacity, 150).ConfigureAwait(false);
                    });
                }
            });

            shownQuestions = newShownQuestionsList;
        }

        /// <summary>
        /// Sorts progs into the two queues and sets originalCount. Inside the ForEach lambda,
        /// return only skips to the next prog.
        /// </summary>
        private void ConvertProgsIntoReviewDatas(List<Prog> progsToAdd, bool autoNextMode, bool forceAdd = false)
        {
            var minDate = new DateTime(2000, 1, 1);

            var allProgs = DB.GetAllProgs().ConfigureAwait(false).GetAwaiter().GetResult();
            var allWords = DB.GetAllWordsOnce().ConfigureAwait(false).GetAwaiter().GetResult();

            // Blocking reads of the full prog, word and learned-word tables; they are used when
            // building ReviewData and looking up words.
            allLearnedWords = DB.GetLearnedWords(-1).GetAwaiter().GetResult();

            progsToAdd.ForEach(o =>
                {
                    // Progs with an empty CLOUDUNID are skipped.
                    if (o.CLOUDUNID.Length > 0)
                    {
                        // Temp
                        Console.WriteLine(o.CLOUDUNID);

                        var type = o.GetProgType();

                        if (autoNextMode) // Automatic review progression, based on SR scheduling
                        {
                            // In auto mode, each due prog (or every prog, with forceAdd) goes to
                            // reviewDatasGroup1. The return after this block stops such progs from
                            // also reaching the sorting below.
                            if (forceAdd ||
                                ((o.ETOK_NEXTR > minDate && o.ETOK_NEXTR < DateTime.Now) ||
                                (o.KTOE_NEXTR > minDate && o.KTOE_NEXTR < DateTime.Now)))
                            {
                                if (type == ProgType.voc)
                                {
                                    var eToK = o.ETOK_NEXTR < DateTime.Now;

                                    var reviewData = new ReviewData(o, eToK, allProgs, allWords, false);

                                    // Words that cannot be resolved are dropped.
                                    if (reviewData.W == null) return;

                                    Console.WriteLine($"===> Adding new reviewData: EToK {reviewData.EToK}  {reviewData.W.JShow}");

                                    reviewDatasGroup1.Add(reviewData);
                                } else if (type == ProgType.gram)
                                {
                                    var eToK = o.ETOK_NEXTR < DateTime.Now;

                                    // Get grammar from prog, add unconditionally as we already know it's due
                                    var gram = DB.GetGrammarWithProgId(o.id).GetAwaiter().GetResult();

                                    if (gram != null)
                                    {
                                        var sents = DB.GetSentsForGram(gram.pk).GetAwaiter().GetResult();

                                        // A grammar with no sentences is not queued.
                                        if (sents == null || sents.Count <= 0) return;

                                        reviewDatasGroup1.Add(new ReviewData(o, gram, eToK));
                                    }
                                    else
                                    {
                                        Console.WriteLine("!!!!!!!!!!! Gram is null!!  " + o.CLOUDUNID);
                                    }
                                } else if (type == ProgType.conj)
                                {
                                    var minDate2 = new DateTime(2007, 1, 1);

                                    // Get group from prog, add unconditionally as we already know it's due
                                    var gram = DB.GetGrammarWithProgId(o.id).GetAwaiter().GetResult();

                                    if (gram == null) return;

                                    var group = DB.GetGroupWithPk(gram.g).GetAwaiter().GetResult();

                                    if (group == null) return;

                                    var newWords = DB.GetWordsWithUnlockGroupId(group.id).GetAwaiter().GetResult();

                                    // For each word unlocked by the grammar's group, any direction
                                    // whose next-review time is before the cutoff is first given
                                    // progress through SetProgressForW. The word is then queued in
                                    // the direction that is due.
                                    newWords.ForEach(w =>
                                    {
                                        // Need to base progs off of last due timers
                                        var prog = DB.GetProg(w).GetAwaiter().GetResult();

                                        if (prog.ETOK_NEXTR < minDate2)
                                        {
                                            ProgressModel.SetProgressForW(w, true, true, 180).GetAwaiter().GetResult();
                                        }

                                        if (prog.KTOE_NEXTR < minDate2)
                                        {
                                            ProgressModel.SetProgressForW(w, true, false, 180).GetAwaiter().GetResult();
                                        }

                                        var eToK = prog.ETOK_NEXTR < DateTime.Now;

                                        if (prog.ETOK_NEXTR < DateTime.Now && eToK ||
                                            prog.KTOE_NEXTR < DateTime.Now && !eToK)
                                        {
                                            var reviewData = new ReviewData(prog, eToK, allProgs, allWords, false);
                                            Console.WriteLine($"===> Adding new reviewData: EToK {reviewData.EToK}  {reviewData.W.JShow}");
                                            reviewDatasGroup1.Add(reviewData);
                                        }
                                    });
                                }

                                return;
                            }
                        }

                        // REVIEWORDERMODE decides which queue each direction uses. Since
                        // ReviewNext empties reviewDatasGroup1 first, mode 0 shows KToE before
                        // EToK, mode 1 shows EToK before KToE, and mode 2 mixes both.
                        if (type == ProgType.voc)  // "Vocab"
                        {
                            var word = DB.GetWord(o, allProgs, allWords).GetAwaiter().GetResult();

                            if (word != null)
                            {
                                var isKanaOnly = KanaHelper.IsKanaOnlyWord(word.J);

                                // EtoK
                                if (o.ETOK_NEXTR < DateTime.Now && o.ETOK_NEXTR > minDate)
                                {
                                    if (DB.Settings.REVIEWORDERMODE == 0) // Words first
                                    {
                                        reviewDatasGroup2.Add(new ReviewData(o, true, allProgs, allWords, false));
                                    }
                                    else if (DB.Settings.REVIEWORDERMODE == 1) // All together
                                    {
                                        reviewDatasGroup1.Add(new ReviewData(o, true, allProgs, allWords, false));
                                    }
                                    else if (DB.Settings.REVIEWORDERMODE == 2) // Nihongo first
                                    {
                                        reviewDatasGroup1.Add(new ReviewData(o, true, allProgs, allWords, false));
                                    }
                                }

                                // KToE
                                if (isKanaOnly) // kana words have no KtoE progress, only E to K
                                {
                                    return;
                                }

                                if (o.KTOE_NEXTR < DateTime.Now && o.KTOE_NEXTR > minDate)
                                {
                                    if (DB.Settings.REVIEWORDERMODE == 0) // Words first
                                    {
                                        reviewDatasGroup1.Add(new ReviewData(o, false, allProgs, allWords, false));
                                    }
                                    else if (DB.Settings.REVIEWORDERMODE == 1) // All together
                                    {
                                        reviewDatasGroup2.Add(new ReviewData(o, false, allProgs, allWords, false));
                                    }
                                    else if (DB.Settings.REVIEWORDERMODE == 2) // Japanese first
                                    {
                                        reviewDatasGroup1.Add(new ReviewData(o, false, allProgs, allWords, false));
                                    }
                                }
                            }
                            else
                            {
                                Console.WriteLine($"word for unid: {o} doesn't exist!!!!!!!!!!!!!!");
                            }
                        }
                        else if (type == ProgType.gram) // "Gram"
                        {
                            // Grammar and conjugation progs are queued only when ETOK is due, and
                            // always into reviewDatasGroup2.
                            if (o.ETOK_NEXTR < DateTime.Now && o.ETOK_NEXTR > minDate)
                            {
                                // Get grammar from prog, add unconditionally as we already know it's due
                                var gram = DB.GetGrammarWithProgId(o.id).GetAwaiter().GetResult();
                                if (gram == null) return;
                                var sents = DB.GetSentsForGram(gram.pk).GetAwaiter().GetResult();

                                if (sents != null && sents.Count > 0)
                                {
                                    reviewDatasGroup2.Add(new ReviewData(o, gram, true));
                                }
                            }
                        }
                        else if (type == ProgType.conj) // "Conjugations"
                        {
                            if (o.ETOK_NEXTR < DateTime.Now && o.ETOK_NEXTR > minDate)
                            {
                                reviewDatasGroup2.Add(new ReviewData(o, true, allProgs, allWords, true));
                            }
                        }
                    }
                });

            Console.WriteLine("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
            Console.WriteLine("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
            Console.WriteLine("$$$$$$$$$$$$$$$$$$$ Group 1 $$$$$$$$$$$$$$$$$$$$$$$");
            // Console dump of each list, showing every item's description and both next-review
            // times.
            reviewDatasGroup1.ForEach(o =>
            {
                Console.WriteLine($"{o.description}: {o.prog.ETOK_NEXTR} | {o.prog.KTOE_NEXTR}");
            });
            Console.WriteLine("$$$$$$$$$$$$$$$$$$$ Group 2 $$$$$$$$$$$$$$$$$$$$$$$");
            reviewDatasGroup2.ForEach(o =>
            {
                Console.WriteLine($"{o.description}: {o.prog.ETOK_NEXTR} | {o.prog.KTOE_NEXTR}");
            });
            Console.WriteLine("$$$$$$$$$$$$$$$$$$$ Group 3 $$$$$$$$$$$$$$$$$$$$$$$");
            fallBackList.ForEach(o =>
            {
                Console.WriteLine($"{o.description}: {o.prog.ETOK_NEXTR} | {o.prog.KTOE_NEXTR}");
            });
            Console.WriteLine("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
            Console.WriteLine("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");
            Console.WriteLine("$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$$");

            // Fixed once here; UpdateCompletionPercent measures progress against this total.
            originalCount = reviewDatasGroup1.Count + reviewDatasGroup2.Count;
        }

        /// <summary>
        /// Runs the command only if one is set and its CanExecute allows it, always passing null as
        /// the parameter.
        /// </summary>
        public static void Execute(ICommand command)
        {
            if (command == null)
                return;

            if (command.CanExecute(null))
                command.Execute(null);
        }
    }
}
