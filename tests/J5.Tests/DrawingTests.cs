using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Headless;
using J5.Model.Loader;
using J5.ViewModels;
using J5.ViewModels.CustomControls;
using J5.ViewModels.QuizViewModels;
using J5.Views;
using J5.Views.CustomControls;
using J5.Views.QuizViews;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace J5.Tests
{
    [Collection("App")]
    public class DrawingTests : IClassFixture<ServerTests.StandIn>
    {
        // あ as the bundled course draws it: stroke 3 swings out to its apex at 179,763 and back.
        const string A = "236,271 647,220; 433,127 419,859; 609,368 400,550 179,763 300,850 645,893";

        readonly ServerTests.StandIn server;
        readonly Vibration vibration = new Vibration();
        readonly App app;
        readonly NavigationPage navigation;

        public DrawingTests(ServerTests.StandIn server)
        {
            this.server = server;
            var folder = Directory.CreateTempSubdirectory("j5-drawing").FullName;
            var file = Path.Combine(folder, "j5.sqlite");
            DB.CreateBundledDatabase(file);
            var kai = new CordLoader().CordDataForWord("回");
            using (var db = new SQLiteConnection(file))
            {
                db.Execute("INSERT INTO W (PK, ID, G, PROG, KJ, K, J, ENG, TYPE, FIRSTSINGLEKJ, CORDS, RELS) VALUES (9001, 9, 31, 9001, '回', 'かい', '回[かい]', 'times', 'counter', 1, ?, ?)", kai.Cords, kai.Rels);
                db.Execute("INSERT INTO PROG (id, CLOUDUNID, ETOK_LEVEL, KTOE_LEVEL) VALUES (9001, '回|かい', 0, 0)");
            }

            app = new App(AppId.Male, file, new AudioPlayer(), vibration, new UniqueID(), new MaxFontSize(), new ReviewRequest(), null, null, new BundlePathHelper(folder));
            navigation = (NavigationPage)app.MainPage;
            HeadlessDispatcher.RunUntilIdle();
        }

        [Fact]
        public void KanaStrokesTypedAlongTheStrokeDataAreAcceptedAndGradedRight()
        {
            var quiz = OpenKanaLesson();
            var question = quiz.QuestionContent;

            Draw(A);
            new Screen(app).Execute("tap PlayButton");
            TapOk();

            Wait(() => quiz.QuestionContent != question ? quiz : null);
            Assert.Equal("3", quiz.CompletionPercentage);
            Assert.Equal(0, vibration.Count);
        }

        [Fact]
        public void AKanaStrokeDrawnBackwardsIsMarkedWrong()
        {
            var quiz = OpenKanaLesson();
            var question = quiz.QuestionContent;
            var viewModel = (KanaDrawViewModel)question.BindingContext;

            Draw("647,220 236,271");

            Assert.Equal(1, vibration.Count);
            Assert.Equal("The 1st stroke should be drawn from left to right.", viewModel.IncorrectStrokeMessage);
            Assert.False(viewModel.CorrectFirstTime);
            Assert.True(viewModel.DotsVisible);
            Assert.Equal(2, Descendants(question).OfType<BoxView>().Count(o => o.Parent is AbsoluteLayout layout && !layout.IsEnabled));

            Draw(A);
            new Screen(app).Execute("tap PlayButton");
            TapOk();
            Wait(() => quiz.QuestionContent != question ? quiz : null);
            Assert.Equal("0", quiz.CompletionPercentage);
        }

        [Fact]
        public void AKanjiPickedWithOneWrongCharacterIsGradedWrong()
        {
            var quiz = Review("一|いち");
            var picker = Wait(() => Descendants(quiz.QuestionContent).OfType<MultiPickerView>().FirstOrDefault(o => o.IsVisible && o.IsEnabled));
            Tap(Descendants(picker).OfType<Button>().First(o => o.Text != "一"));
            Tap(Descendants(picker).OfType<Button>().Single(o => o.Text == "一"));
            TapOk();

            Wait(() => DB.GetProg("一|いち").GetAwaiter().GetResult().ETOK_LEVEL == 1 ? quiz : null);
            Assert.Equal(1, vibration.Count);
        }

        [Fact]
        public void AKanjiDrawnFromTheLoadersStrokeDataIsGradedRightAndReportedToTheServer()
        {
            var quiz = Review("回|かい");
            Draw("193,219 234,818; 224,236 774,820; 366,392 390,609; 394,408 597,554; 405,577 610,564; 254,776 745,753");
            TapOk();

            Wait(() => DB.GetProg("回|かい").GetAwaiter().GetResult().ETOK_LEVEL > 3 ? quiz : null);
            var sent = Wait(() => server.Stored("drawPassRate").FirstOrDefault(o => (string)o["Kj"] == "回"));
            Assert.Equal(0, (int)sent["WrongCount"]);
        }

        QuizViewModel OpenKanaLesson()
        {
            var lessons = new LessonSelectPage(1, 0, System.Drawing.Color.Red);
            navigation.PushAsync(lessons);
            var lessonsViewModel = (LessonSelectViewModel)lessons.BindingContext;
            Wait(() => lessonsViewModel.RowDatas.Any(o => o.detailTitle == "あ, い, う, え, お") ? lessonsViewModel : null);
            lessonsViewModel.LessonTapped("あ, い, う, え, お");
            var quiz = Wait(() => (navigation.CurrentPage as QuizPage)?.BindingContext is QuizViewModel vm && vm.QuestionContent is KanaDrawView ? vm : null);
            Wait(() => quiz.HintViewVisible ? quiz : null).HintDone.Execute(null);
            Wait(() => Descendants(quiz.QuestionContent).OfType<WriteViewModel>().FirstOrDefault());
            return quiz;
        }

        // A review of the one past due word asks it E->K: pick its reading, then write or pick the kanji.
        QuizViewModel Review(string unid)
        {
            var prog = DB.GetProg(unid).GetAwaiter().GetResult();
            prog.ETOK_LEVEL = 3;
            prog.ETOK_PASS = DateTime.Now.AddDays(-1);
            prog.ETOK_NEXTR = DateTime.Now.AddHours(-1);
            DB.UpdateAsync(prog).GetAwaiter().GetResult();

            var lessons = new LessonSelectPage(3, 5, System.Drawing.Color.Red);
            navigation.PushAsync(lessons);
            var lessonsViewModel = Wait(() => lessons.BindingContext is LessonSelectViewModel vm && vm.IsReviewPastDueButtonVisible ? vm : null);
            lessonsViewModel.ReviewPastDueHit.Execute(null);
            var quiz = Wait(() => (navigation.CurrentPage as QuizPage)?.BindingContext is QuizViewModel vm && vm.QuestionContent is KjDrawView ? vm : null);
            var reading = unid.Split('|')[1];
            Tap(Wait(() => Descendants(quiz.QuestionContent).OfType<Button>().FirstOrDefault(o => o.Text == reading && o.IsVisible)));
            return quiz;
        }

        void Draw(string strokes)
        {
            var screen = new Screen(app);
            Wait(() => screen.Execute("draw DrawBox").StartsWith("!") ? null : screen);
            Assert.False(screen.Execute("draw DrawBox " + strokes).StartsWith("!"));
        }

        void TapOk()
        {
            var screen = new Screen(app);
            Wait(() => screen.Execute("tap OK").StartsWith("!") ? null : screen);
        }

        static void Tap(Button button)
        {
            button.SendClicked();
            HeadlessDispatcher.RunUntilIdle();
        }

        static T Wait<T>(Func<T> found) where T : class
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                HeadlessDispatcher.RunUntilIdle();
                var result = found();
                if (result != null)
                    return result;
                Thread.Sleep(50);
            }
            throw new TimeoutException();
        }

        static IEnumerable<Element> Descendants(Element element)
        {
            IEnumerable<Element> children = element switch
            {
                Layout<View> layout => layout.Children,
                ContentView view => new[] { view.Content },
                ScrollView scroll => new[] { scroll.Content },
                ContentPage page => new[] { page.Content },
                _ => Enumerable.Empty<Element>(),
            };
            foreach (var child in children.Where(o => o != null))
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                    yield return descendant;
            }
        }
    }
}
