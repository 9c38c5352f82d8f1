using System;
using System.Collections.Generic;
using System.Linq;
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
using static J5.Tests.TestApp;

namespace J5.Tests
{
    [Collection("App")]
    public class SettingsTests : IClassFixture<ServerStandIn>
    {
        readonly ServerStandIn standIn;
        readonly string file = BundledCourseCopy("j5-settings");
        NavigationPage navigation;

        public SettingsTests(ServerStandIn standIn)
        {
            this.standIn = standIn;
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", "icloud-" + Guid.NewGuid());
            Start();
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", null);
        }

        void Start() => navigation = TestApp.Start(NewApp(file));

        [Fact]
        public void AFontChosenOnTheSettingsPageIsKeptAfterARestartAndRedrawsTheOpenPages()
        {
            var changed = new List<string>();
            ((ViewModel)navigation.NavigationStack[0].BindingContext).PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            var fonts = Descendants(navigation.Push(new SettingsPage(""))).OfType<SegmentedControl>().Single(o => o.StyleId == "fontSegments");
            // The bundled database starts on segment 1.
            Assert.Equal(1, fonts.SelectedSegment);

            fonts.SelectedSegment = 0;

            Assert.Contains("KanjiFont", changed);
            // Wait needs a reference type, so "" stands for done and null for not yet.
            Wait(() => Stored().MAINFONT == 0 ? "" : null);
            // A new app on the same file, i.e. a restart, must read font 0 back.
            Start();
            Assert.Equal(0, DB.Settings.MAINFONT);
            Assert.Equal(Fonts.FontName(FontType.StylizedKanji), App.KanjiFont);
        }

        [Fact]
        public void ReviewFrequencyIsStoredWithin0To100Percent()
        {
            var frequency = Descendants(navigation.Push(new SettingsPage(""))).OfType<Slider>().Single(o => o.StyleId == "reviewFrequencySlider");

            // 500 lies far past 100 percent; the stored SRSFREQ must come out as 1.
            frequency.Value = 500;

            Wait(() => Stored().SRSFREQ == 1 ? "" : null);
        }

        [Fact]
        public void FeedbackSentFromTheSettingsPageReachesTheServer()
        {
            // The comment address includes the server user id, so registration must finish first.
            Wait(() => DB.Settings.ServerUserID > 0 ? "" : null);
            // The page's text, "Lesson 3", is appended to the message: "feedback <guid>" arrives
            // as "feedback <guid> Lesson 3".
            Tap(navigation.Push(new SettingsPage("Lesson 3")), "Send feedback");
            var page = Wait(() => navigation.CurrentPage as SettingsSendFeedbackPage);
            var message = "feedback " + Guid.NewGuid();
            Descendants(page).OfType<Entry>().Single().Text = "learner@example.com";
            Descendants(page).OfType<Editor>().Single().Text = message;

            Tap(page, "Send");

            // FirstOrDefault rather than Single lets Wait see null until the comment arrives.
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
            // Syncs until the server holds a progress row for this user, so the reset has
            // something to clear there.
            Wait(() => { ServerProgressHelper.SyncFireAndForget(); return standIn.Stored("progress").FirstOrDefault(o => (int)o["UserId"] == id); });

            Tap(navigation.Push(new SettingsPage("")), "Reset all progress");
            var reset = Wait(() => navigation.CurrentPage as ResetDataPage);
            // The Reset button is pressed only after "Reset" is typed into the page's entry.
            Descendants(reset).OfType<Entry>().Single().Text = "Reset";
            Tap(reset, "Reset");

            Wait(() => navigation.CurrentPage as SettingsPage);
            var prog = Run(() => DB.GetProg(word));
            // Both directions of the word's progress go back to level 0.
            Assert.Equal(new[] { 0, 0 }, new[] { prog.ETOK_LEVEL, prog.KTOE_LEVEL });
            Assert.Empty(Run(() => DB.GetLearnedProgs()));
            Assert.DoesNotContain(standIn.Stored("progress"), o => (int)o["UserId"] == id);
        }

        [Fact]
        public void TappingALockedLevelOpensThePurchasesPageAndAnUnpaidPurchaseLeavesItLocked()
        {
            var purchases = TapLevel("JLPT N1");
            // Both descriptions load from the store separately, so it waits until neither is null.
            var vm = Wait(() => purchases.BindingContext is PurchasesViewModel o && o.LevelDescription != null && o.AllLevelsDescription != null ? o : null);
            Assert.Equal(new[] { "com.learnjapanese.level4", "com.learnjapanese.all" }, new[] { vm.LevelDescription, vm.AllLevelsDescription });

            Tap(purchases, "Buy this level");

            // The refused payment shows as this label text, and the page stays on top.
            Wait(() => Descendants(purchases).OfType<Label>().FirstOrDefault(o => o.Text == "PaymentNotAllowed 3"));
            Assert.Same(purchases, navigation.CurrentPage);
            Assert.Equal(0, Stored().PURCH4);
            // Pops without animation and lets the dispatcher settle before the level is tapped
            // again.
            navigation.PopAsync(false);
            HeadlessDispatcher.RunUntilIdle();
            Assert.IsType<PurchasesPage>(TapLevel("JLPT N1"));
        }

        [Fact]
        public void APurchaseTheStoreCompletesUnlocksTheLevel()
        {
            // Has the test store complete a purchase of the level4 product when it is bought.
            CrossInAppBilling.SellForTest("com.learnjapanese.level4");

            Tap(TapLevel("JLPT N1"), "Buy this level");

            // A completed purchase returns to the level list, and the level now opens its
            // sub-levels.
            Wait(() => navigation.CurrentPage as LevelSelectPage);
            Assert.Equal(1, Stored().PURCH4);
            Assert.IsType<SubLevelSelectPage>(TapLevel("JLPT N1"));
        }

        SETTINGS Stored()
        {
            // A separate connection reads the file itself rather than the app's cached
            // DB.Settings.
            using (var db = new SQLiteConnection(file))
                return db.Table<SETTINGS>().First();
        }

        Page TapLevel(string title)
        {
            // The page on top before the tap, so a change of top page means the tap opened
            // something.
            var top = navigation.CurrentPage;
            // Waits until the list has realized a cell whose labels show the title.
            var row = Wait(() => Descendants(navigation.CurrentPage).OfType<ListView>().SelectMany(o => o.RealizedCells.OfType<ViewCell>())
                .FirstOrDefault(o => Descendants(o.View).OfType<Label>().Any(l => l.Text == title)));
            Descendants(row.View).OfType<Button>().Single(o => o.StyleId == "circleButton").SendClicked();
            // Throws TimeoutException after 30 s if no new page comes up.
            return Wait(() => navigation.CurrentPage != top ? navigation.CurrentPage : null);
        }
    }
}
