/*
 * UI tests that drive the headless app through a grammar sentence lesson, a verb conjugation
 * lesson, the hint views and the hands-free quiz. The constructor copies the bundled course
 * database and adds a grammar group, its hints, five sentence words with progress and a one-verb
 * conjugation group, then starts the app on that file. Each test opens a screen through the
 * navigation helpers, answers through simulated taps on screen text, and checks completion,
 * vibration count, console speech output and the stored progress rows. The tap helpers at the end
 * wait for controls to render before touching them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using J5.Helpers;
using J5.Model.SQLEntities;
using J5.ViewModels;
using J5.Views;
using J5.Views.CustomControls;
using SQLite;
using Xamarin.Forms;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    /// <summary>
    /// xUnit runs tests in the same collection one at a time, so tests sharing the "App" collection
    /// never start apps in parallel.
    /// </summary>
    [Collection("App")]
    public class GrammarTests
    {
        /// <summary>
        /// Matches the L value of the seeded groups and the Level of the seeded hints, so both
        /// lessons and hints appear under this level.
        /// </summary>
        const int Level = 3;
        const string GramLesson = "Affirmative Statements";
        const string ConjLesson = "Polite verbs";

        readonly NavigationPage navigation;
        /// <summary>
        /// Counts vibrations; the conjugation test expects one more after a wrong pick.
        /// </summary>
        readonly Vibration vibration = new Vibration();
        readonly App app;

        public GrammarTests()
        {
            var file = BundledCourseCopy("j5-grammar");
            using (var db = new SQLiteConnection(file))
            {
                // Stored as ticks. For each seeded word, E-to-K is next due tomorrow, while K-to-E
                // was due an hour ago.
                var passed = DateTime.Now.AddHours(-2).Ticks;
                var due = DateTime.Now.AddHours(-1).Ticks;
                var notDue = DateTime.Now.AddDays(1).Ticks;
                db.Execute("INSERT INTO G (PK, ID, L, GR, SORTORDER, ICONCHAR, DETAILTITLE, GTYPE) VALUES (2000, 2000, 3, 1, 4, 'で', ?, 'gram')", GramLesson);
                // Links lesson 2000 to progress 9100 and hint 30001 through EXPINDEX.
                db.Execute("INSERT INTO GR (PK, G, PROG, EXPINDEX, HINT2, TITLE) VALUES (1, 2000, 9100, 30001, 0, ?)", GramLesson);
                db.Execute("INSERT INTO PROG (id, CLOUDUNID, ETOK_LEVEL, KTOE_LEVEL) VALUES (9100, 'g_j5_です', 0, 0)");
                db.Execute("INSERT INTO hint (id, SortOrder, Level, Lesson, Title, Data) VALUES (30001, 30001, 3, 4, ?, ?)", GramLesson,
                    "g1\nh5..\nh30..fky..cblack..＜学生[がくせい]＞<です>。\nh10..\nh15..fe..cdgray..<I am> a ＜student＞.\nh8..\nD..Use ＜です＞ at the end of a sentence to make an affirmative statement.");
                db.Execute("INSERT INTO hint (id, SortOrder, Level, Lesson, Title, Data) VALUES (30002, 30002, 3, 9, 'Asking Questions', 'g1\nh5..\nh30..fky..cblack..＜学生[がくせい]＞です<か>。\nD..Add か to ask.')");
                // Tuples are (pk, kj, k, j, eng); a word's PK, ID and PROG all equal pk, so its
                // progress id is its word pk.
                var words = new[] { (9001, "彼", "かれ", "彼[かれ]", "he"), (9002, "", "は", "は", "(topic)"), (9003, "学生", "がくせい", "学生[がくせい]", "student"), (9004, "", "です", "です", "is"), (9005, "", "。", "。", "") };
                foreach (var (pk, kj, k, j, eng) in words)
                {
                    db.Execute("INSERT INTO W (PK, ID, G, PROG, KJ, K, J, ENG, TYPE) VALUES (?, ?, 0, ?, ?, ?, ?, ?, 'noun')", pk, pk, pk, kj, k, j, eng);
                    // CLOUDUNID is kj and k joined by a bar, e.g. "彼|かれ", or "|は" for a kana-only
                    // word.
                    db.Execute("INSERT INTO PROG (id, CLOUDUNID, ETOK_LEVEL, ETOK_PASS, ETOK_NEXTR, KTOE_LEVEL, KTOE_PASS, KTOE_NEXTR) VALUES (?, ?, 1, ?, ?, 1, ?, ?)", pk, kj + "|" + k, passed, notDue, passed, due);
                }
                // WS lists the word pks of the sentence in order; the correct answer built in
                // BuildSentence follows it.
                db.Execute("INSERT INTO S (PK, ID, LVL, E, WS) VALUES (1, 1, 1, 'He is a student.', '9001|9002|9003|9004|9005')");
                db.Execute("INSERT INTO THREES (ThreeGR, NineS) VALUES (1, 1)");
                // Also marks as learned the progs of words in group 30 of the bundled data, not
                // only the rows seeded here.
                db.Execute("UPDATE PROG SET ETOK_LEVEL = 1, KTOE_LEVEL = 1 WHERE id IN (SELECT PROG FROM W WHERE G = 30)");

                db.Execute("INSERT INTO G (PK, ID, L, GR, SORTORDER, ICONCHAR, DETAILTITLE, GTYPE, NOTE) VALUES (2001, 2001, 3, 0, 5, '書', ?, 'voc', ?)", ConjLesson,
                    "x::uVerb::ます::none::書[か].く*きます*書[か].きます*writes*1|5*uVerb*x*x");
                db.Execute("INSERT INTO W (PK, ID, G, PROG, KJ, K, J, ENG, TYPE, ENDING, AUDIOFILE) VALUES (9010, 1, 2001, 9110, '書きます', 'か.きます', '書[か].きます', 'writes', 'uVerb', 'きます', '1|5')");
                // The CLOUDUNID uses the kj|kana-without-dots form, matching the verb row above.
                db.Execute("INSERT INTO PROG (id, CLOUDUNID, ETOK_LEVEL, KTOE_LEVEL) VALUES (9110, '書きます|かきます', 0, 0)");
            }

            // The app is created after the using block has closed the connection to the file.
            app = NewApp(file, vibration);
            navigation = Start(app);
        }

        [Fact]
        public void SentenceQuestionIsGradedRightThenWrong()
        {
            var quiz = OpenLesson(GramLesson);
            // The grammar lesson shows its hint first; it must be dismissed before any question
            // can be answered.
            Wait(() => quiz.HintViewVisible ? quiz : null).HintDone.Execute(null);

            BuildSentence(quiz, false);
            // After a correct answer completion is 33, and the next assertion expects a
            // wrong-first answer to leave it there.
            Assert.Equal("33", quiz.CompletionPercentage);

            BuildSentence(quiz, true);
            Assert.Equal("33", quiz.CompletionPercentage);
        }

        [Fact]
        public void ConjugationLessonIsGradedRightThenWrongAndAtItsEndItsVerbsGetProgress()
        {
            var quiz = OpenLesson(ConjLesson);

            // A correct pick gives 25 with no vibration; a wrong-first pick keeps 25 and vibrates
            // once.
            PickConjugation(quiz, false);
            Assert.Equal("25", quiz.CompletionPercentage);
            Assert.Equal(0, vibration.Count);

            PickConjugation(quiz, true);
            Assert.Equal("25", quiz.CompletionPercentage);
            Assert.Equal(1, vibration.Count);

            // Keeps answering correctly until the quiz page is popped, which ends the lesson and
            // should give progress 9110 level 1 in both directions.
            while (navigation.CurrentPage is QuizPage)
                PickConjugation(quiz, false);
            var prog = Run(() => DB.GetProg(9110));
            Assert.Equal((1, 1), (prog.ETOK_LEVEL, prog.KTOE_LEVEL));
            var lessons = (LessonSelectViewModel)navigation.CurrentPage.BindingContext;
            Wait(() => lessons.RowDatas.Single(o => o.detailTitle == ConjLesson).status == "Learned" ? lessons : null);
        }

        [Fact]
        public void GrammarLessonHintOpensAndTheHintsListShowsTheLessonsHints()
        {
            var quiz = OpenLesson(GramLesson);
            Wait(() => quiz.HintViewVisible ? quiz : null);
            Assert.Equal(GramLesson, quiz.HintTitle);
            // Reads the hint title from its rendered label and closes it with its OK button.
            var hint = Descendants(navigation.CurrentPage).OfType<J5.Views.CustomControls.Hint>().Single();
            Wait(() => Descendants(hint).OfType<Label>().FirstOrDefault(o => o.Text == GramLesson));
            TestApp.Tap(Wait(() => Descendants(hint).OfType<Button>().FirstOrDefault(o => o.Text == "OK")));
            Wait(() => quiz.HintViewVisible ? null : quiz);

            // An empty hands-free page is pushed only to reach its visible bookmark button, which
            // opens the hints list.
            var handsFree = navigation.Push(new HandsFreeQuizPage(new List<Prog>(), Level, false));
            Descendants(handsFree).OfType<ImageButton>().Single(o => ((FileImageSource)o.Source).File == "BookmarkIcon.png" && o.IsVisible).SendClicked();
            // Waits for the three level-3 hints; the third, "That's right", comes from the bundled
            // course rather than the seeded rows.
            var list = Wait(() => (navigation.CurrentPage as HintsListPage)?.BindingContext is HintsListViewModel vm && vm.RowDatas.Count(o => o.Hint.Level == Level) == 3 ? vm : null);
            Assert.Equal(new[] { GramLesson, "Asking Questions", "That's right" }, list.RowDatas.Where(o => o.Hint.Level == Level).Select(o => o.Title));
            Assert.Contains("That's right", ((LessonSelectViewModel)navigation.NavigationStack[1].BindingContext).RowDatas.Select(o => o.detailTitle));

            var listView = Descendants(navigation.CurrentPage).OfType<ListView>().Single();
            // Tapping the grammar hint's row reopens that hint from the list.
            listView.NotifyRowTapped(list.RowDatas.ToList().FindIndex(o => o.Title == GramLesson));
            Wait(() => list.HintViewVisible ? list : null);
            Assert.Equal(GramLesson, list.HintTitle);
        }

        [Fact]
        public void HandsFreeQuizPlaysItsQuestionsInOrderAndRecordsTheAnswers()
        {
            // Snapshots progress for words 9001 and 9003 so the later values can be compared.
            var before = new[] { 9001, 9003 }.Select(o => DB.GetProg(o).GetAwaiter().GetResult()).ToList();
            var page = navigation.Push(new HandsFreeQuizPage(before.ToList(), Level, false));

            var output = Console.Out;
            var heard = new StringWriter();
            // Console output is captured to read the "(speak …)" lines, and restored in finally so
            // a failure does not leave it redirected.
            Console.SetOut(heard);
            try
            {
                var start = Descendants(page).OfType<CustomButton>().Single(o => o.Text == "Start");
                start.SendClicked();
                Wait(() => start.Text == "Done!" ? start : null);
            }
            finally
            {
                Console.SetOut(output);
            }

            var asked = Descendants(page).OfType<HandsFreeQuestion>().Select(o => o.ViewModel).ToList();
            var english = Descendants(page).OfType<FuriganaLabel>().First(o => o.LabelText == asked[0].AnswerText);
            Assert.Equal(Color.Transparent, Descendants(english).OfType<Label>().Single().BackgroundColor);
            // The two questions may be asked in either order, so they are sorted before comparing.
            Assert.Equal(new[] { "学生[がくせい]", "彼[かれ]" }, asked.Select(o => o.JQuestionText).OrderBy(o => o));
            // Each question should be spoken as its kana in ja-JP, then its answer in en-US.
            var expected = asked.SelectMany(o => new[] { "(speak ja-JP) " + FuriganaHelper.KanaFromFuriganaString(o.JQuestionText), "(speak en-US) " + o.AnswerText });
            Assert.Equal(expected, heard.ToString().Split('\n').Where(o => o.StartsWith("(speak")).Select(o => o.Trim()));

            foreach (var prog in before)
            {
                var after = DB.GetProg(prog.id).GetAwaiter().GetResult();
                // Only the K-to-E side is recorded: its pass date moves forward and next review
                // lands in the future, while E-to-K stays unchanged.
                Assert.True(after.KTOE_PASS > prog.KTOE_PASS && after.KTOE_NEXTR > DateTime.Now);
                Assert.Equal(prog.ETOK_NEXTR, after.ETOK_NEXTR);
            }
        }

        QuizViewModel OpenLesson(string detailTitle)
        {
            // Opens the lesson list for Level with 5, waits until a row with that title exists,
            // taps it and returns the quiz view model.
            navigation.OpenLessons(Level, 5, o => o.RowDatas.Any(row => row.detailTitle == detailTitle)).LessonTapped(detailTitle);
            return navigation.Quiz<View>();
        }

        void BuildSentence(QuizViewModel quiz, bool tapWrongFirst)
        {
            var question = quiz.QuestionContent;
            // Tiles count as ready once there are more than five and each is either an aux word or
            // has rendered a Button.
            var tiles = Wait(() => Descendants(question).OfType<SentPickerButton>().ToList() is var list && list.Count > 5 && list.All(o => o.IsAuxWord || Descendants(o).OfType<Button>().Any()) ? list : null);
            var correct = new[] { "彼[かれ]", "は", "学生[がくせい]", "です" };
            // The wrong tile is the first non-aux tile whose text is not in the correct answer.
            if (tapWrongFirst)
                Tap(tiles.First(o => !o.IsAuxWord && !correct.Contains(o.JText)));
            // Each correct word taps the first matching tile not yet green, so repeated texts pick
            // a fresh tile.
            foreach (var j in correct)
                Tap(tiles.First(o => o.JText == j && !o.IsGreen));
            var ok = Wait(() => Descendants(question).OfType<CustomButton>().SingleOrDefault(o => o.Text == "OK" && o.IsEnabled));
            ok.SendClicked();
            // Returns only once the next question has replaced this one.
            Wait(() => quiz.QuestionContent != question ? quiz : null);
        }

        // Touches the tile where it shows its word.
        void Tap(SentPickerButton tile)
        {
            // Waits until the tile shows non-empty formatted text and taps that text on screen.
            var word = Wait(() => Descendants(tile).OfType<Label>().Select(o => o.FormattedText?.ToString()).FirstOrDefault(o => !string.IsNullOrEmpty(o)));
            TapOnScreen(app, word);
            // Lets the dispatcher finish queued work from this tap before the next one.
            Thread.Sleep(100);
            HeadlessDispatcher.RunUntilIdle();
        }

        /// <summary>
        /// Buttons of exact type Button form columns of four in visual order: column c holds
        /// indexes c*4 to c*4+3. The answer is か, き, ます from columns 0 to 2.
        /// </summary>
        void PickConjugation(QuizViewModel quiz, bool pickWrongFirst)
        {
            var question = quiz.QuestionContent;
            // The picker counts as ready once it has more than 20 descendants.
            var picker = Wait(() => Descendants(question).OfType<ConjPicker>().SingleOrDefault(o => Descendants(o).Count() > 20));
            var buttons = Descendants(picker).Where(o => o.GetType() == typeof(Button)).Cast<Button>().ToList();
            if (pickWrongFirst)
                Press(buttons, buttons.Take(4).First(o => o.Text != "か"));
            foreach (var (column, text) in new[] { (0, "か"), (1, "き"), (2, "ます") })
                Press(buttons, buttons.Skip(column * 4).Take(4).First(o => o.Text == text));
            var ok = Wait(() => Descendants(question).OfType<CustomButton>().SingleOrDefault(o => o.Text == "OK" && o.IsVisible && o.IsEnabled));
            ok.SendClicked();
            // The last answer ends the lesson and pops the quiz page, so leaving the page also
            // counts as done.
            Wait(() => quiz.QuestionContent != question || !(navigation.CurrentPage is QuizPage) ? quiz : null);
        }

        // Touches the option where it shows: "@2" picks the second option with the same text on screen.
        void Press(List<Button> buttons, Button button)
        {
            // Counts earlier buttons with the same text: for buttons か, き, か and the third one,
            // two come before it, one of them か, giving "か @2".
            var number = buttons.TakeWhile(o => o != button).Count(o => o.Text == button.Text) + 1;
            TapOnScreen(app, $"{button.Text} @{number}");
        }
    }
}
