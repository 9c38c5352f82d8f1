/*
 * Plays lessons and reviews through the quiz pages of an app built on a copy of the bundled
 * course. It answers as a learner would, then checks the progress rows stored in the database. The
 * app, its navigation stack, the vibration counter and the word list read at start are shared by
 * the tests. Answer finds the asked word from the question's labels and taps its option or OK.
 * Learned sets a lesson's progress so that reviews come due, and Words and Progs select by group.
 * Other tests call the progress and distractor code directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using J5.Helpers;
using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels;
using J5.Views;
using J5.Views.CustomControls;
using J5.Views.QuizViews;
using Plugin.InAppBilling;
using SQLite;
using Xamarin.Forms;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    /// <summary>
    /// The server fixture is shared by every test in the class and stores what the app sends, such
    /// as issue reports.
    /// </summary>
    [Collection("App")]
    public class LessonTests : IClassFixture<ServerStandIn>
    {
        // The bundled course: lesson 1 (group 29) holds four kana-only words, lesson 2 (group 30) the numbers 一 to 五; the test adds 回 with
        // stroke data to lesson 3 and a grammar lesson already learned.
        const string KanaLesson = "あのう, はい, そうです, そうですか";

        readonly ServerStandIn server;
        /// <summary>
        /// Counts vibrations; tests read Count to learn how many answers went wrong.
        /// </summary>
        readonly Vibration vibration = new Vibration();
        readonly NavigationPage navigation;
        readonly App app;
        /// <summary>
        /// Every word of the course, read once after start; Answer searches it to learn which word
        /// a question asks.
        /// </summary>
        readonly List<W> words;

        public LessonTests(ServerStandIn server)
        {
            this.server = server;
            var file = BundledCourseCopy("j5-lessons");
            AddKaiWithItsStrokes(file);
            using (var db = new SQLiteConnection(file))
            {
                // Adds a grammar group in level 3 whose progress row already has ETOK_LEVEL 1, so
                // the lesson list shows it as Learned.
                db.Execute("INSERT INTO G (PK, ID, L, GR, SORTORDER, ICONCHAR, DETAILTITLE, GTYPE) VALUES (2100, 2100, 3, 2100, 99, 'は', 'Topic particle', 'gram')");
                db.Execute("INSERT INTO GR (PK, G, PROG, EXPINDEX, HINT2, TITLE) VALUES (2100, 2100, 9100, 0, 0, 'Topic particle')");
                db.Execute("INSERT INTO PROG (id, CLOUDUNID, ETOK_LEVEL, KTOE_LEVEL) VALUES (9100, 'g_j5_は', 1, 0)");
            }

            // No iCloud account: no sync runs to write back the rows it pushed over the answers given meanwhile.
            app = NewApp(file, vibration);
            navigation = Start(app);
            // Run returns the task's result, so the list is filled before any test starts.
            words = Run(() => DB.GetAllWords());
        }

        [Fact]
        public void AWordLessonAnsweredToTheEndWithOneWrongAnswerIsLearnedAndItsWordsBecomeDue()
        {
            var lessons = OpenLessons();
            var start = DateTime.Now;
            lessons.LessonTapped(KanaLesson);
            var quiz = navigation.Quiz<View>();

            var asked = 0;
            while (navigation.CurrentPage is QuizPage)
                Answer(quiz, ++asked == 2);

            // The single wrong answer vibrates once.
            Assert.Equal(1, vibration.Count);
            Assert.Equal(21, asked);
            Wait(() => lessons.RowDatas[0].status == "Learned" ? lessons : null);
            // Finishing lesson 1 makes lesson 2 ready to learn, and the grammar lesson stays
            // Learned.
            Assert.Equal("Ready to learn", lessons.RowDatas[1].status);
            Assert.Equal("Learned", lessons.RowDatas.Single(o => o.Group.pk == 2100).status);
            foreach (var prog in Progs(29))
            {
                Assert.Equal(new[] { 1, 1 }, new[] { prog.ETOK_LEVEL, prog.KTOE_LEVEL });
                // Each finished word is due again three minutes after its answer. The window runs
                // from the test's start plus three minutes to now plus three minutes.
                Assert.InRange(prog.ETOK_NEXTR, start.AddMinutes(3), DateTime.Now.AddMinutes(3));
                Assert.InRange(prog.KTOE_NEXTR, start.AddMinutes(3), DateTime.Now.AddMinutes(3));
            }
        }

        [Fact]
        public void AKanaLessonWithoutWritingIsAnsweredByTouchesToItsEndAndIsLearned()
        {
            // Writing is switched off in the stored settings so that every kana can be answered by
            // a tap.
            DB.Settings.WRITING = 0;
            Run(() => DB.UpdateAsync(DB.Settings));
            var kana = Run(() => DB.GetKanas(1));
            var lessons = navigation.OpenLessons(1, 0, o => o.RowDatas.Count > 0);
            lessons.LessonTapped("あ, い, う, え, お");
            var quiz = navigation.Quiz<View>();

            while (navigation.CurrentPage is QuizPage)
            {
                var question = quiz.QuestionContent;
                // A kana is answered either by one of four options or by OK when it is only shown.
                var options = Wait(() => Descendants(question).OfType<Button>().Where(o => o.IsVisible && o.IsEnabled).Select(o => o.Text).ToList() is var list && (list.Contains("OK") || list.Count == 4) ? list : null);
                // The asked kana is the one whose kana or romaji appears on a Label of the
                // question.
                var asked = kana.Single(k => Descendants(question).OfType<Label>().Any(o => o.Text == k.J || o.Text == k.E));
                var answer = options.Contains(asked.J) ? asked.J : options.Contains(asked.E) ? asked.E : "OK";
                TapOnScreen(app, answer);
                // Waits for the next question, or for the quiz to close, so that one question is
                // not answered twice.
                Wait(() => quiz.QuestionContent != question || !(navigation.CurrentPage is QuizPage) ? quiz : null);
            }

            Wait(() => lessons.RowDatas[0].status == "Learned" ? lessons : null);
            Assert.Equal(0, vibration.Count);
        }

        [Fact]
        public void ReviewPastDueAsksEachDueDirectionUntilAnsweredRightAndReschedulesIt()
        {
            // Lesson 1's words have ETOK due in a day and KTOE an hour past due, so only KTOE is
            // asked.
            Learned(29, TimeSpan.FromDays(1), TimeSpan.FromHours(-1));
            var lessons = OpenLessons();
            Wait(() => lessons.IsReviewPastDueButtonVisible ? lessons : null).ReviewPastDueHit.Execute(null);
            var quiz = navigation.Quiz<View>();

            var asked = new List<W>();
            while (navigation.CurrentPage is QuizPage)
                asked.Add(Answer(quiz, asked.Count == 0));

            // Five questions for four due words: the one answered wrong is asked again, and the
            // last four are the lesson's words, once each.
            Assert.Equal(5, asked.Count);
            Assert.Equal(Words(29).Select(o => o.K).OrderBy(o => o), asked.Skip(1).Select(o => o.K).OrderBy(o => o));
            // Waits until every KTOE pass time is within the last minute, which means all answers
            // are stored.
            var progs = Wait(() => Progs(29) is var list && list.All(o => o.KTOE_PASS > DateTime.Now.AddMinutes(-1)) ? list : null);
            // Right a day late: due in 3.5 days (level 7).
            Assert.Equal(new[] { 1, 3 }, new[] { progs.Count(o => o.KTOE_LEVEL == 1), progs.Count(o => o.KTOE_LEVEL == 7 && o.KTOE_NEXTR > DateTime.Now.AddDays(3.4)) });
            // ETOK was not due, so every word keeps level 4 in that direction.
            Assert.All(progs, o => Assert.Equal(4, o.ETOK_LEVEL));
            // With nothing left due, the button hides again.
            Wait(() => lessons.IsReviewPastDueButtonVisible ? null : lessons);
        }

        [Fact]
        public void EndlessAsksThePastDueWordsAndEveryFourthQuestionANewWord()
        {
            // Besides lesson 1's due words, the row keyed 'kあ' is set at level 4 and past due in
            // both directions.
            Learned(29, TimeSpan.FromDays(1), TimeSpan.FromHours(-1));
            var learnedKana = Run(() => DB.GetProg("kあ"));
            learnedKana.ETOK_LEVEL = learnedKana.KTOE_LEVEL = 4;
            learnedKana.ETOK_NEXTR = learnedKana.KTOE_NEXTR = DateTime.Now.AddHours(-1);
            Run(() => DB.UpdateAsync(learnedKana));
            var lessons = OpenLessons();
            Wait(() => lessons.EndlessModeButtonVisible ? lessons : null).EndlessModeButtonHit.Execute(null);
            var quiz = navigation.Quiz<View>();

            // The first three questions come from past-due words. The fourth shows the new kanji 一
            // from lesson 2 in a KjShowView.
            var asked = Enumerable.Range(0, 3).Select(o => Answer(quiz)).ToList();
            Assert.IsType<KjShowView>(quiz.QuestionContent);
            Assert.Equal("一", Answer(quiz).KJ);

            // Every word asked in the first three questions belongs to lesson 1.
            Assert.Subset(Words(29).Select(o => o.K).ToHashSet(), asked.Select(o => o.K).ToHashSet());
            // Showing the new word starts its progress at level 1.
            Wait(() => Progs(30)[0].ETOK_LEVEL == 1 ? quiz : null);
            // Each past-due word answered right a day late reaches KTOE level 7.
            Assert.All(Progs(29).Where(o => asked.Any(w => w.PROG == o.id)), o => Assert.Equal(7, o.KTOE_LEVEL));
        }

        [Fact]
        public void CustomReviewAsksTheWordsOfTheSelectedKanjiEnglishFirst()
        {
            // Lesson 2's words are learned, with both directions due in two and a half days, so
            // nothing is due yet.
            Learned(30, TimeSpan.FromDays(2.5), TimeSpan.FromDays(2.5));
            var lessons = OpenLessons();
            Wait(() => lessons.IsCustomReviewButtonVisible ? lessons : null).CustomReviewHit.Execute(null);
            var page = Wait(() => navigation.CurrentPage as CustomReviewPage);
            // Selects the kanji 二, then starts with the Start Review button, taken only while it
            // is visible.
            Tap(Wait(() => Descendants(page).OfType<Button>().FirstOrDefault(o => o.Text == "二")));
            Tap(Descendants(page).OfType<Button>().Single(o => o.Text == "Start Review" && o.IsVisible));
            var quiz = navigation.Quiz<View>();

            // The reading に is tapped, then 二 is picked in the kanji picker, and OK confirms the
            // answer.
            TapWhenVisible(quiz.QuestionContent, "に");
            var picker = Wait(() => Descendants(quiz.QuestionContent).OfType<MultiPickerView>().FirstOrDefault(o => o.IsVisible && o.IsEnabled));
            Tap(Descendants(picker).OfType<Button>().Single(o => o.Text == "二"));
            TapOk(quiz);

            // After the single word's quiz, the app returns to the custom review page.
            Wait(() => navigation.CurrentPage as CustomReviewPage);
            var progs = Wait(() => Progs(30) is var list && list[1].ETOK_PASS > DateTime.Now.AddMinutes(-1) ? list : null);
            // 二, at index 1, rises to ETOK level 8. Its KTOE and every other word stay at level 4.
            Assert.Equal(8, progs[1].ETOK_LEVEL);
            Assert.All(progs, o => Assert.Equal(4, o.KTOE_LEVEL));
            Assert.All(progs.Where(o => o != progs[1]), o => Assert.Equal(4, o.ETOK_LEVEL));
        }

        [Fact]
        public void AnIssueReportReachesTheServerAndMessedUpCountsTheAnswerRight()
        {
            // Marks level 1's product as sold in the billing plugin, then runs the purchase
            // through the helper.
            CrossInAppBilling.SellForTest(InAppPurchaseHelper.GetProductIDForLevel(1));
            Run(async () => { await InAppPurchaseHelper.PurchaseLevel(1, null); return 0; });
            // Puts 回's word at level 4, passed a day ago and due an hour ago, in both directions.
            var prog = Run(() => DB.GetProg("回|かい"));
            prog.ETOK_LEVEL = 4;
            prog.ETOK_PASS = DateTime.Now.AddDays(-1);
            prog.ETOK_NEXTR = DateTime.Now.AddHours(-1);
            prog.KTOE_LEVEL = 4;
            prog.KTOE_PASS = DateTime.Now.AddDays(-1);
            prog.KTOE_NEXTR = DateTime.Now.AddHours(-1);
            Run(() => DB.UpdateAsync(prog));
            DB.Settings.REVIEWORDERMODE = 1;
            Run(() => DB.UpdateAsync(DB.Settings));
            var lessons = OpenLessons();
            Wait(() => lessons.IsReviewPastDueButtonVisible ? lessons : null).ReviewPastDueHit.Execute(null);
            var quiz = navigation.Quiz<View>();
            TapWhenVisible(quiz.QuestionContent, "かい");

            // One stroke is drawn, then a writing issue is reported. The server fixture must store
            // a comment whose msg starts with 回 and revDrw, with addr starting Writing issue.
            Draw(app, "234,818 193,219");
            Report(quiz, "This writing quiz");
            var comment = Wait(() => server.Stored("comments").FirstOrDefault(o => ((string)o["msg"]).StartsWith("回||revDrw")));
            Assert.StartsWith("Writing issue", (string)comment["addr"]);
            // After 'I knew how to write', all six strokes are drawn, and OK submits the writing
            // as right.
            Report(quiz, "I knew how to write");
            Draw(app, "193,219 234,818; 224,236 774,820; 366,392 390,609; 394,408 597,554; 405,577 610,564; 254,776 745,753");
            var writing = quiz.QuestionContent;
            TapOk(quiz);

            var answered = Wait(() => Run(() => DB.GetProg("回|かい")) is var o && o.ETOK_PASS > DateTime.Now.AddMinutes(-1) ? o : null);
            // Right after a one-day gap, ETOK reaches level 6 or more and is next due more than a
            // day and a half away.
            Assert.True(answered.ETOK_LEVEL >= 6 && answered.ETOK_NEXTR > DateTime.Now.AddDays(1.5));
            // The next question, answered wrong first, counts wrong.
            Wait(() => quiz.QuestionContent != writing ? quiz : null);
            // The first enabled option that is neither かい nor OK is tapped as a wrong answer, then
            // かい, then times.
            TapOnScreen(app, Wait(() => Descendants(quiz.QuestionContent).OfType<Button>().FirstOrDefault(o => o.IsVisible && o.IsEnabled && !string.IsNullOrEmpty(o.Text) && o.Text != "かい" && o.Text != "OK")).Text);
            TapOnScreen(app, "かい");
            TapOnScreen(app, "times");
            answered = Wait(() => Run(() => DB.GetProg("回|かい")) is var o && o.KTOE_PASS > DateTime.Now.AddMinutes(-1) ? o : null);
            // The wrong first tap leaves KTOE at level 1.
            Assert.Equal(1, answered.KTOE_LEVEL);
        }

        // J35's examples (SRSFREQ 0.5): the gap between the pass and the next review sets the level.
        [Fact]
        public void SpacedRepetitionSetsTheNextReviewAndLevelFromTheLastGap()
        {
            // Uses the third word of lesson 2. Each local Answer call sets its ETOK state and
            // answers once.
            var w = Words(30)[2];
            (int, double) Answer(bool correct, int level, double passedMinutesAgo, double dueInMinutes, int initialSeconds = 180)
            {
                var prog = Run(() => DB.GetProg(w.PROG));
                prog.ETOK_LEVEL = level;
                prog.ETOK_PASS = DateTime.Now.AddMinutes(-passedMinutesAgo);
                prog.ETOK_NEXTR = DateTime.Now.AddMinutes(dueInMinutes);
                Run(() => DB.UpdateAsync(prog));
                Run(async () => { await ProgressModel.SetProgressForW(w, correct, true, initialSeconds); return 0; });
                prog = Run(() => DB.GetProg(w.PROG));
                return (prog.ETOK_LEVEL, Math.Round((prog.ETOK_NEXTR - DateTime.Now).TotalMinutes, 1));
            }

            Run(async () => { await ProgressModel.InitializeProgressForW(w); return 0; });
            var initialized = Run(() => DB.GetProg(w.PROG));
            // A new word starts at level 1 in both directions, with KTOE due in three minutes.
            Assert.Equal(new[] { 1, 1 }, new[] { initialized.ETOK_LEVEL, initialized.KTOE_LEVEL });
            Assert.Equal(3, Math.Round((initialized.KTOE_NEXTR - DateTime.Now).TotalMinutes, 1));
            // Level 1, passed ten minutes ago and due a minute ago, answered right: level 2, due
            // in 35 minutes. Level 7 after a two-day gap, an hour late, goes to level 9, due in a
            // week.
            Assert.Equal((2, 35.0), Answer(true, 1, 10, -1));
            Assert.Equal((9, 7 * 24 * 60.0), Answer(true, 7, 2 * 24 * 60, -60));
            // Level 3 answered an hour early stays at 3, due in 186 minutes. Level 10 stays at 10,
            // due in a year. A wrong answer drops to level 1, due in three minutes, or at once
            // with initialSeconds 1.
            Assert.Equal((3, 186.0), Answer(true, 3, 60, 60));
            Assert.Equal((10, Math.Round((DateTime.Now.AddYears(1) - DateTime.Now).TotalMinutes, 1)), Answer(true, 10, 200 * 24 * 60, -60));
            Assert.Equal((1, 3.0), Answer(false, 9, 2 * 24 * 60, 60));
            Assert.Equal((1, 0.0), Answer(false, 9, 60, -60, 1));
        }

        // Cramming takes the other options from the word's own lesson first; the kanji picker holds nine distinct kanji.
        [Fact]
        public void DistractorsComeFromTheLessonAndHoldTheAnswerOnce()
        {
            var lesson = Words(30);
            var w = lesson[1];
            var kana = Run(() => Trickies.KanaWords(w, true));
            var english = Run(() => Trickies.Engs(w, true));
            var kanji = Run(() => Trickies.KjChars(w, true));

            // CorrectNum indexes the right answer in OptionTexts, and every option comes from the
            // same lesson.
            Assert.Equal(w.KShow, kana.OptionTexts[kana.CorrectNum]);
            Assert.Subset(lesson.Select(o => o.KShow).ToHashSet(), kana.OptionTexts.ToHashSet());
            Assert.Equal(w.ENG, english.OptionTexts[english.CorrectNum]);
            Assert.Subset(lesson.Select(o => o.ENG).ToHashSet(), english.OptionTexts.ToHashSet());
            // Each list has four distinct options, so the answer appears once.
            Assert.Equal(new[] { 4, 4 }, new[] { kana.OptionTexts.Distinct().Count(), english.OptionTexts.Distinct().Count() });
            Assert.Equal(9, kanji.Distinct().Count());
            // The first kanji of every word in the lesson is among the nine picker kanji.
            Assert.Subset(kanji.ToHashSet(), lesson.Select(o => o.KJ[0]).ToHashSet());
        }

        [Fact]
        public void TheFirstFinishedLessonAsksTheStoreForAReviewAndALaterOneDoesNot()
        {
            // Console output is captured to count the store requests. It is restored in finally,
            // so a failed assertion does not leave it captured for later tests.
            var (stdout, output) = (Console.Out, new StringWriter());
            Console.SetOut(output);
            try
            {
                var lessons = OpenLessons();
                for (var finished = 1; finished <= 2; finished++)
                {
                    lessons.LessonTapped(KanaLesson);
                    var quiz = navigation.Quiz<View>();
                    while (navigation.CurrentPage is QuizPage)
                        Answer(quiz);
                    // After each of the two finished lessons the output holds exactly one "review
                    // sheet", so the second lesson adds none.
                    Assert.Single(Regex.Matches(output.ToString(), "review sheet"));
                }
            }
            finally
            {
                Console.SetOut(stdout);
            }
            // The stored RATEMESHOWN is 1 once the request has been made.
            Assert.Equal(1, Run(() => DB.Connection.ExecuteScalarAsync<int>("SELECT RATEMESHOWN FROM SETTINGS")));
        }

        /// <summary>
        /// Opens the lesson list and waits until its rows are loaded.
        /// </summary>
        LessonSelectViewModel OpenLessons() => navigation.OpenLessons(3, 5, o => o.RowDatas.Count > 0);

        // Answers the question on screen as a learner: OK on a word shown, else the option of the word asked (after another option when wrong).
        W Answer(QuizViewModel quiz, bool wrongFirst = false)
        {
            var question = quiz.QuestionContent;
            // Waits until the options can be tapped: either an OK button, or four buttons with
            // text.
            var buttons = Wait(() => Descendants(question).OfType<Button>().Where(o => o.IsVisible && o.IsEnabled && !string.IsNullOrEmpty(o.Text)).ToList() is var list && (list.Any(o => o.Text == "OK") || list.Count == 4) ? list : null);
            var labels = Descendants(question).OfType<Label>().Select(o => o.Text).ToList();
            var asked = words.FirstOrDefault(w => labels.Contains(w.KShow) || labels.Contains(w.ENG));
            // When no word's kana or English is on a label, asked is null and the OK button is
            // tapped.
            var right = buttons.FirstOrDefault(o => asked != null && (o.Text == asked.KShow || o.Text == asked.ENG));
            if (wrongFirst)
                Tap(buttons.First(o => o != right));
            Tap(right ?? buttons.Single(o => o.Text == "OK"));
            // Waits for the question to change, so the next call does not read the old one.
            Wait(() => quiz.QuestionContent != question || !(navigation.CurrentPage is QuizPage) ? quiz : null);
            return asked;
        }

        /// <summary>
        /// Opens the issue report from the question's visible questionButton.png image button, taps
        /// the option whose text starts with choice, and waits to be back on the quiz.
        /// </summary>
        void Report(QuizViewModel quiz, string choice)
        {
            Descendants(quiz.QuestionContent).OfType<ImageButton>().Single(o => ((FileImageSource)o.Source).File == "questionButton.png" && o.IsVisible).SendClicked();
            var page = Wait(() => navigation.CurrentPage as IssueReportPage);
            Tap(Descendants(page).OfType<Button>().Single(o => o.Text.StartsWith(choice)));
            Wait(() => navigation.CurrentPage as QuizPage);
        }

        void TapOk(QuizViewModel quiz)
        {
            var question = quiz.QuestionContent;
            // Looks for OK in the question saved at call time and taps it only once it is visible
            // and enabled.
            Tap(Wait(() => Descendants(question).OfType<Button>().FirstOrDefault(o => o.Text == "OK" && o.IsVisible && o.IsEnabled)));
        }

        // Marks a lesson's words learned at level 4, passed a day ago, each direction due after the given time.
        void Learned(int group, TimeSpan eToKDueIn, TimeSpan kToEDueIn)
        {
            foreach (var prog in Progs(group))
            {
                prog.ETOK_LEVEL = prog.KTOE_LEVEL = 4;
                prog.ETOK_PASS = prog.KTOE_PASS = DateTime.Now.AddDays(-1);
                // Due times are relative to now, so a negative span makes that direction past due.
                prog.ETOK_NEXTR = DateTime.Now + eToKDueIn;
                prog.KTOE_NEXTR = DateTime.Now + kToEDueIn;
                Run(() => DB.UpdateAsync(prog));
            }
        }

        List<W> Words(int group) => words.Where(o => o.G == group).OrderBy(o => o.id).ToList();

        /// <summary>
        /// Reads each word's progress row through DB, in the id order of Words.
        /// </summary>
        List<Prog> Progs(int group) => Words(group).Select(o => Run(() => DB.GetProg(o.PROG))).ToList();
    }
}
