using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Headless;
using J5.Model;
using J5.Model.SQLEntities;
using J5.Server;
using J5.ViewModels;
using J5.Views;
using Plugin.InAppBilling;
using Plugin.Segmented.Control;
using SQLite;
using Xamarin.Forms;
using Xunit;

namespace J5.Tests
{
    [Collection("App")]
    public class SettingsTests : IClassFixture<ServerTests.StandIn>
    {
        readonly ServerTests.StandIn standIn;
        readonly string folder = Directory.CreateTempSubdirectory("j5-settings").FullName;
        readonly string file;
        NavigationPage navigation;

        public SettingsTests(ServerTests.StandIn standIn)
        {
            this.standIn = standIn;
            file = Path.Combine(folder, "j5.sqlite");
            DB.CreateBundledDatabase(file);
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", "icloud-" + Guid.NewGuid());
            Start();
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", null);
        }

        void Start()
        {
            var app = new App(AppId.Male, file, new AudioPlayer(), new Vibration(), new UniqueID(), new MaxFontSize(), new ReviewRequest(), null, null, new BundlePathHelper(folder));
            navigation = (NavigationPage)app.MainPage;
            HeadlessDispatcher.RunUntilIdle();
        }

        [Fact]
        public void AFontChosenOnTheSettingsPageIsKeptAfterARestartAndRedrawsTheOpenPages()
        {
            var changed = new List<string>();
            ((ViewModel)navigation.NavigationStack[0].BindingContext).PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            var fonts = Descendants(Push(new SettingsPage(""))).OfType<SegmentedControl>().Single(o => o.StyleId == "fontSegments");
            Assert.Equal(1, fonts.SelectedSegment);

            fonts.SelectedSegment = 0;

            Assert.Contains("KanjiFont", changed);
            Wait(() => Stored().MAINFONT == 0 ? "" : null);
            Start();
            Assert.Equal(0, DB.Settings.MAINFONT);
            Assert.Equal(Fonts.FontName(FontType.StylizedKanji), App.KanjiFont);
        }

        [Fact]
        public void FeedbackSentFromTheSettingsPageReachesTheServer()
        {
            Wait(() => DB.Settings.ServerUserID > 0 ? "" : null);
            Click(Push(new SettingsPage("Lesson 3")), "Send feedback");
            var page = Wait(() => navigation.CurrentPage as SettingsSendFeedbackPage);
            var message = "feedback " + Guid.NewGuid();
            Descendants(page).OfType<Entry>().Single().Text = "learner@example.com";
            Descendants(page).OfType<Editor>().Single().Text = message;

            Click(page, "Send");

            var comment = Wait(() => standIn.Stored("comments").FirstOrDefault(o => (string)o["msg"] == message + " Lesson 3"));
            Assert.Equal($"learner@example.com ({DB.Settings.ServerUserID})", (string)comment["addr"]);
            Wait(() => navigation.CurrentPage as SettingsPage);
        }

        [Fact]
        public void ResetClearsTheProgressHereAndOnTheServer()
        {
            Wait(() => DB.Settings.ServerUserID > 0 ? "" : null);
            var id = DB.Settings.ServerUserID;
            var word = Run(() => DB.GetAllWords()).First();
            Run(async () => { await ProgressModel.SetProgressForW(word, true, true); return 0; });
            Wait(() => { ServerProgressHelper.SyncFireAndForget(); return standIn.Stored("progress").FirstOrDefault(o => (int)o["UserId"] == id); });

            Click(Push(new SettingsPage("")), "Reset all progress");
            var reset = Wait(() => navigation.CurrentPage as ResetDataPage);
            Descendants(reset).OfType<Entry>().Single().Text = "Reset";
            Click(reset, "Reset");

            Wait(() => navigation.CurrentPage as SettingsPage);
            var prog = Run(() => DB.GetProg(word));
            Assert.Equal(new[] { 0, 0 }, new[] { prog.ETOK_LEVEL, prog.KTOE_LEVEL });
            Assert.Empty(Run(() => DB.GetLearnedProgs()));
            Assert.DoesNotContain(standIn.Stored("progress"), o => (int)o["UserId"] == id);
        }

        [Fact]
        public void TappingALockedLevelOpensThePurchasesPageAndAnUnpaidPurchaseLeavesItLocked()
        {
            var purchases = TapLevel("JLPT N1");
            var vm = Wait(() => purchases.BindingContext is PurchasesViewModel o && !string.IsNullOrEmpty(o.LevelDescription) ? o : null);
            Assert.Equal(new[] { "com.learnjapanese.level4", "com.learnjapanese.all" }, new[] { vm.LevelDescription, vm.AllLevelsDescription });

            Click(purchases, "Buy this level");
            Click(purchases, "Buy all levels");

            Assert.Same(purchases, navigation.CurrentPage);
            Assert.Equal(0, Stored().PURCH4);
            navigation.PopAsync(false);
            HeadlessDispatcher.RunUntilIdle();
            Assert.IsType<PurchasesPage>(TapLevel("JLPT N1"));
        }

        [Fact]
        public void APurchaseTheStoreCompletesUnlocksTheLevel()
        {
            CrossInAppBilling.SellForTest("com.learnjapanese.level4");

            Click(TapLevel("JLPT N1"), "Buy this level");

            Wait(() => navigation.CurrentPage as LevelSelectPage);
            Assert.Equal(1, Stored().PURCH4);
            Assert.IsType<SubLevelSelectPage>(TapLevel("JLPT N1"));
        }

        SETTINGS Stored()
        {
            using (var db = new SQLiteConnection(file))
                return db.Table<SETTINGS>().First();
        }

        Page TapLevel(string title)
        {
            var top = navigation.CurrentPage;
            var row = Wait(() => Descendants(navigation.CurrentPage).OfType<ListView>().SelectMany(o => o.RealizedCells.OfType<ViewCell>())
                .FirstOrDefault(o => Descendants(o.View).OfType<Label>().Any(l => l.Text == title)));
            Descendants(row.View).OfType<Button>().Single(o => o.StyleId == "circleButton").SendClicked();
            return Wait(() => navigation.CurrentPage != top ? navigation.CurrentPage : null);
        }

        static void Click(Page page, string text)
        {
            Descendants(page).OfType<Button>().Single(o => o.Text == text).SendClicked();
            HeadlessDispatcher.RunUntilIdle();
        }

        Page Push(Page page)
        {
            navigation.PushAsync(page);
            HeadlessDispatcher.RunUntilIdle();
            return page;
        }

        static T Run<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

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
                ListView list => list.RealizedCells.OfType<ViewCell>().Select(o => o.View),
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
