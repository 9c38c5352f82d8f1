/*
 * Checks drawn and picked answers in kana and kanji quizzes on a course copy that also has 回 with
 * its strokes, added by AddKaiWithItsStrokes. Each test builds its own app with a Vibration whose
 * Count the tests expect to rise once per wrong answer. The ServerStandIn fixture is shared by the
 * class and collects what the quizzes report, such as drawPassRate. Strokes go in through
 * Draw(app, …) as ';'-separated strokes of space-separated 'x,y' points.
 */
using System;
using System.Linq;
using Headless;
using J5.ViewModels;
using J5.ViewModels.CustomControls;
using J5.ViewModels.QuizViewModels;
using J5.Views.CustomControls;
using J5.Views.QuizViews;
using Xamarin.Forms;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    [Collection("App")]
    public class DrawingTests : IClassFixture<ServerStandIn>
    {
        // あ as the bundled course draws it: stroke 3 swings out to its apex at 179,763 and back.
        const string A = "236,271 647,220; 433,127 419,859; 609,368 400,550 179,763 300,850 645,893";

        readonly ServerStandIn server;
        readonly Vibration vibration = new Vibration();
        readonly App app;
        readonly NavigationPage navigation;

        public DrawingTests(ServerStandIn server)
        {
            this.server = server;
            var file = BundledCourseCopy("j5-drawing");
            AddKaiWithItsStrokes(file);
            app = NewApp(file, vibration);
            navigation = Start(app);
        }

        [Fact]
        public void KanaStrokesTypedAlongTheStrokeDataAreAcceptedAndGradedRight()
        {
            var quiz = OpenKanaLesson();
            var question = quiz.QuestionContent;

            Draw(app, A);
            // The screen's draw command aimed at DrawBox is expected to be refused with this
            // message.
            Assert.StartsWith("! the drawing box takes no touches", new Screen(app).Execute("draw DrawBox " + A));
            TapOk();

            Wait(() => quiz.QuestionContent != question ? quiz : null);
            // A right first answer moves completion to 3 percent and causes no vibration.
            Assert.Equal("3", quiz.CompletionPercentage);
            Assert.Equal(0, vibration.Count);
        }

        [Fact]
        public void AKanaStrokeDrawnBackwardsIsMarkedWrong()
        {
            var quiz = OpenKanaLesson();
            var question = quiz.QuestionContent;
            var viewModel = (KanaDrawViewModel)question.BindingContext;

            // This is the first stroke of A with its two points swapped, so it is drawn right to
            // left.
            Draw(app, "647,220 236,271");

            Assert.Equal(1, vibration.Count);
            Assert.Equal("The 1st stroke should be drawn from left to right.", viewModel.IncorrectStrokeMessage);
            Assert.False(viewModel.CorrectFirstTime);
            Assert.True(viewModel.DotsVisible);
            Assert.Equal(2, Descendants(question).OfType<BoxView>().Count(o => o.Parent is AbsoluteLayout layout && !layout.IsEnabled));

            Draw(app, A);
            TapOk();
            Wait(() => quiz.QuestionContent != question ? quiz : null);
            // Fixing the drawing after a wrong stroke still leaves completion at 0, unlike the 3
            // of a right first answer.
            Assert.Equal("0", quiz.CompletionPercentage);
        }

        [Fact]
        public void AKanjiPickedWithOneWrongCharacterIsGradedWrong()
        {
            var quiz = Review("一|いち");
            var picker = Wait(() => Descendants(quiz.QuestionContent).OfType<MultiPickerView>().FirstOrDefault(o => o.IsVisible && o.IsEnabled));
            // A wrong button is picked first and then 一, so the picked answer holds one wrong
            // character.
            Tap(Descendants(picker).OfType<Button>().First(o => o.Text != "一"));
            Tap(Descendants(picker).OfType<Button>().Single(o => o.Text == "一"));
            TapOk();

            // The wrong pick is expected to drop ETOK_LEVEL from the 3 that Review set down to 1.
            Wait(() => DB.GetProg("一|いち").GetAwaiter().GetResult().ETOK_LEVEL == 1 ? quiz : null);
            Assert.Equal(1, vibration.Count);
        }

        [Fact]
        public void AKanjiDrawnFromTheLoadersStrokeDataIsGradedRightAndReportedToTheServer()
        {
            var quiz = Review("回|かい");
            Draw(app, "193,219 234,818; 224,236 774,820; 366,392 390,609; 394,408 597,554; 405,577 610,564; 254,776 745,753");
            TapOk();

            // A right drawing raises ETOK_LEVEL above the 3 set by Review, and the server is sent
            // a drawPassRate with WrongCount 0.
            Wait(() => DB.GetProg("回|かい").GetAwaiter().GetResult().ETOK_LEVEL > 3 ? quiz : null);
            var sent = Wait(() => server.Stored("drawPassRate").FirstOrDefault(o => (string)o["Kj"] == "回"));
            Assert.Equal(0, (int)sent["WrongCount"]);
        }

        [Fact]
        public void AKanjiLessonAsksToWriteItsWordAndAsksItAgainAfterAWrongStroke()
        {
            navigation.OpenLessons(3, 5, o => o.RowDatas.Any(row => row.detailTitle == "私, 何")).LessonTapped("私, 何");
            foreach (var text in new[] { "OK", "I; me", "OK" })
                TapOnScreen(app, text);
            var quiz = navigation.Quiz<KjDrawView>();
            var question = quiz.QuestionContent;

            // Draws the first stroke of 私 backwards; the corrected drawing below starts with the
            // same stroke the other way round.
            Draw(app, "161,252 414,161");
            Assert.Equal(1, vibration.Count);
            Draw(app, "414,161 161,252; 131,422 464,384; 311,232 311,864; 281,488 116,714; 344,508 451,584; 646,229 476,810 775,746; 711,528 858,825");
            TapOk();
            TapOnScreen(app, "what");

            // The question counts as asked again when new content for 私 comes up with draw mode
            // visible. The server then holds WrongCount 1 for 私.
            var again = Wait(() => quiz.QuestionContent != question && quiz.QuestionContent?.BindingContext is KjDrawViewModel vm && vm.IsDrawModeVisible ? vm : null);
            Assert.Equal("私", again.HintChar);
            var sent = Wait(() => server.Stored("drawPassRate").FirstOrDefault(o => (string)o["Kj"] == "私"));
            Assert.Equal(1, (int)sent["WrongCount"]);
        }

        QuizViewModel OpenKanaLesson()
        {
            navigation.OpenLessons(1, 0, o => o.RowDatas.Any(row => row.detailTitle == "あ, い, う, え, お")).LessonTapped("あ, い, う, え, お");
            var quiz = navigation.Quiz<KanaDrawView>();
            // The kana lesson starts with a hint view, which is closed before the test waits for
            // the first write question.
            Wait(() => quiz.HintViewVisible ? quiz : null).HintDone.Execute(null);
            Wait(() => Descendants(quiz.QuestionContent).OfType<WriteViewModel>().FirstOrDefault());
            return quiz;
        }

        // A review of the one past due word asks it E->K: pick its reading, then write or pick the kanji.
        QuizViewModel Review(string unid)
        {
            var prog = DB.GetProg(unid).GetAwaiter().GetResult();
            prog.ETOK_LEVEL = 3;
            // With the last pass a day ago and the next review an hour ago, the word is past due,
            // which makes the level's review button visible.
            prog.ETOK_PASS = DateTime.Now.AddDays(-1);
            prog.ETOK_NEXTR = DateTime.Now.AddHours(-1);
            DB.UpdateAsync(prog).GetAwaiter().GetResult();

            navigation.OpenLessons(3, 5, o => o.IsReviewPastDueButtonVisible).ReviewPastDueHit.Execute(null);
            var quiz = navigation.Quiz<KjDrawView>();
            // The part after '|' is the reading; for example, "回|かい" taps かい.
            TapWhenVisible(quiz.QuestionContent, unid.Split('|')[1]);
            return quiz;
        }

        void TapOk() => TapOnScreen(app, "OK");
    }
}
