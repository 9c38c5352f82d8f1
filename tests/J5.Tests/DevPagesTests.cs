/*
 * Drives the developer hub of a debug start: each hub button must open its page, each quiz button
 * must bring up a question, and several tools are run against the server fixture. The JishoServer
 * fixture is shared by every test of the class and holds one Jisho entry. Each test builds a new
 * class instance, which copies the bundled course and starts the app in j5Debug mode; Dispose
 * clears App.LoadMode again. Tests that need another start mode call Start again, which replaces
 * the navigation page.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Headless;
using J5.ForMe;
using J5.Model.Loader;
using J5.Server;
using J5.ViewModels;
using J5.Views;
using J5.Views.ForMe;
using J5.Views.TestPages;
using Newtonsoft.Json;
using WebModels;
using Xamarin.Forms;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    [Collection("App")]
    public class DevPagesTests : IClassFixture<DevPagesTests.JishoServer>, IDisposable
    {
        // The server stand-in with one Jisho entry in its data folder, as the lesson builder's jisho.json holds them.
        public class JishoServer : ServerStandIn
        {
            /// <summary>
            /// The serialized array holds one Jisho with ID 7 and kanji 雨, which the linker test
            /// expects to be linked.
            /// </summary>
            public JishoServer() : base(folder => File.WriteAllText(Path.Combine(folder, "jisho.json"), JsonConvert.SerializeObject(new[] { new Jisho(7, "雨", "あめ", 12, "POSs: noun;;rain") })))
            {
            }
        }

        readonly JishoServer server;
        /// <summary>
        /// This is a field initializer, so every test instance gets its own course copy before the
        /// constructor starts the app.
        /// </summary>
        readonly string file = BundledCourseCopy("j5-devpages");
        NavigationPage navigation;

        public DevPagesTests(JishoServer server)
        {
            this.server = server;
            Start(LoadMode.j5Debug);
        }

        /// <summary>
        /// Resets the load mode so that test classes starting later in the same process get the
        /// default start.
        /// </summary>
        public void Dispose() => App.LoadMode = null;

        /// <summary>
        /// App.LoadMode is set before TestApp.Start runs the new app, and navigation is replaced
        /// with the new root.
        /// </summary>
        void Start(LoadMode? loadMode)
        {
            App.LoadMode = loadMode;
            navigation = TestApp.Start(NewApp(file));
        }

        [Fact]
        public void EachHubButtonOpensItsPage()
        {
            var hub = Assert.IsType<InitialTestPage>(navigation.CurrentPage);
            var pages = new Dictionary<string, Type>
            {
                ["Relatives Fixer"] = typeof(RelativesFixerPage),
                ["Audio Only Mode"] = typeof(AudioOnlyPage),
                ["(Not needed) Link Vocab To Jisho"] = typeof(LessonBuilderJishoLinker),
                ["Custom Filter"] = typeof(LessonBuilderLevelListView),
                ["Edit Vocab Data"] = typeof(LessonBuilderLevelListView),
                ["Vocab Input"] = typeof(LessonBuilderVocabInput),
                ["N5"] = typeof(LessonBuilderLevelListView),
                ["Kanji Details"] = typeof(KanjiDetailsPage),
                ["Multi"] = typeof(MultiPickerTestPage),
                ["Controls"] = typeof(ControlTestPage),
                ["Purchases"] = typeof(PurchasesPage),
                ["Levels"] = typeof(LevelSelectPage),
            };

            // After each tap the page is popped and the loop waits for the hub to be current
            // again. This way every button is tapped from the hub, and a slow pop cannot be
            // mistaken for the next page.
            foreach (var (text, pageType) in pages)
            {
                Tap(hub, text);
                Assert.IsType(pageType, Wait(() => navigation.CurrentPage != hub ? navigation.CurrentPage : null));
                navigation.PopAsync();
                Wait(() => navigation.CurrentPage == hub ? hub : null);
            }
        }

        [Fact]
        public void EachHubQuizButtonOpensAQuestion()
        {
            var hub = navigation.CurrentPage;
            foreach (var text in new[] { "Multi Easy 1", "Multi 1", "Multi Easy 2", "Multi 2", "Show 1", "Show 2", "Show 3", "KjAndKToE", "KjToKToE", "EToKToDrw 1", "EToKToDrw 2", "EToKToDrw 3" })
            {
                Tap(hub, text);
                navigation.Quiz<View>();
                navigation.PopAsync();
                Wait(() => navigation.CurrentPage == hub ? hub : null);
            }
        }

        [Fact]
        public void AVocabEnteredInTheInputPageReachesTheServerAndShowsInTheLessonList()
        {
            // A four-character suffix from a new Guid keeps the kanji unique. The server fixture
            // keeps the vocab from every test of the class, and the lookup below uses Single.
            var kj = "傘" + Guid.NewGuid().ToString("N").Substring(0, 4);
            var input = Open("Vocab Input");
            var entries = Descendants(input).OfType<Entry>().ToList();
            entries[1].Text = kj;
            entries[2].Text = "かさ";
            entries[3].Text = "umbrella";

            Tap(input, "Add");

            var stored = server.Stored("vocab").Single(o => (string)o["Kj"] == kj);
            Assert.Equal("かさ", (string)stored["K"]);
            // A cleared kanji entry shows that the page reset its form after the add.
            Assert.Equal("", entries[1].Text);
            navigation.PopAsync();
            var list = Open("Edit Vocab Data");
            // The list label starts with two spaces and joins kanji, reading and meaning with " -
            // ".
            Assert.Contains($"  {kj} - かさ - umbrella", Descendants(list).OfType<Label>().Select(o => o.Text));
        }

        [Fact]
        public void TheJishoLinkerStopsAtTheLastVocabAndLinksItToAJishoEntryOfTheServer()
        {
            // Adds vocab 雨 through ServerHelper on a pool thread and blocks until it is done, so
            // the linker has a word that the Jisho entry matches.
            Task.Run(() => ServerHelper.AddOrUpdateVocab(new Vocab(5, 1, 0, "雨", "あめ", "rain", "", "", "", "", ""))).Wait();
            var linker = Open("(Not needed) Link Vocab To Jisho");
            var listView = Descendants(linker).OfType<ListView>().Single();
            Wait(() => listView.RealizedCells.Count == 3 ? listView : null);
            Tap(linker, "Next");
            Assert.Contains("雨", Descendants(linker).OfType<Label>().Select(o => o.Text));

            // Row 1 is tapped; the assertions below expect JishoReadingIndex 1 to be stored
            // together with JishoID 7.
            listView.NotifyRowTapped(1);

            var linked = Wait(() => server.Stored("vocab").FirstOrDefault(o => (string)o["Kj"] == "雨" && (int?)o["JishoID"] == 7));
            Assert.Equal("雨", (string)linked["JishoKj"]);
            Assert.Equal(1, (int)linked["JishoReadingIndex"]);
            Wait(() => Descendants(linker).OfType<Label>().Any(o => o.Text == "0") ? linker : null);
        }

        [Fact]
        public void TheRelativesFixerShowsTheRelativesOfAKanjisStrokes()
        {
            // Adds 解 with Loader.AddWordToGroup on a pool thread and waits for it before the fixer
            // page opens.
            Task.Run(() => Loader.AddWordToGroup(new Vocab("解", "と.く", "solve", ""), 0, "", new CordLoader(), 1, 99, "")).Wait();
            var fixer = Open("Relatives Fixer");
            var entry = Descendants(fixer).OfType<Entry>().Single();
            var label = Descendants(fixer).OfType<Label>().Single(o => o.StyleId == "CurrentDataLabel");

            entry.SendCompleted();
            // Completing the entry fills the data label for the first stroke, and NextButton moves
            // the label on to the next stroke.
            Assert.Equal("S1    |  |  | ", label.Text);

            TapOnScreen(Application.Current, "NextButton");
            Assert.Equal("E1    | S1s |  | ", label.Text);
            var safeArea = Descendants(fixer).OfType<AbsoluteLayout>().First().Children.OfType<BoxView>().Last();
            // The expected Y is 140 × 370 / 1000 = 51.8.
            Assert.Equal(140 * 370d / 1000, AbsoluteLayout.GetLayoutBounds(safeArea).Y);
        }

        [Fact]
        public void TheAudioOnlyModePlaysTheWordsOfALevel()
        {
            Start(LoadMode.forMeAudioOnly);
            var page = Assert.IsType<AudioOnlyPage>(navigation.CurrentPage);
            var listView = Descendants(page).OfType<ListView>().Single();
            // Rows are tapped by index, so the index is found from the title of the bound L
            // entity.
            var index = listView.RealizedCells.ToList().FindIndex(o => ((Model.SQLEntities.L)o.BindingContext).title == "Lesson 1");

            listView.NotifyRowTapped(index);
            Wait(() => Descendants(page).OfType<Label>().FirstOrDefault(o => o.Text?.StartsWith("Lesson 1: ") == true));
            Tap(page, "Play");

            // Screen.Execute("wait 15000") returns the screen text after waiting, and that text
            // must include the Done label once the words have played.
            Assert.Contains("Label: \"Done\"", new Screen((Application)navigation.Parent).Execute("wait 15000"));
        }

        [Fact]
        public void TheDebugStartKeepsTheBundledCourseOnTheLevelList()
        {
            Start(null);
            var levels = (LevelSelectViewModel)navigation.CurrentPage.BindingContext;

            Wait(() => levels.RowDatas.Count > 0 ? levels : null);
            Assert.Equal(new[] { "Hiragana", "Katakana", "Lesson 1" }, levels.RowDatas.Take(3).Select(o => o.Title));
        }

        /// <summary>
        /// Taps a hub button and returns the page that replaces the hub; callers pop that page
        /// themselves before they open another.
        /// </summary>
        Page Open(string hubButton)
        {
            var hub = navigation.CurrentPage;
            Tap(hub, hubButton);
            return Wait(() => navigation.CurrentPage != hub ? navigation.CurrentPage : null);
        }
    }
}
