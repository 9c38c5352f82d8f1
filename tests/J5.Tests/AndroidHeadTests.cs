/*
 * Runs the Android head end to end through a scripted example and checks the in-app purchase flow
 * for one level. The first test feeds a screen script of taps, a wait and quit to Android.Example
 * in a new temp data folder, then searches the printed screen text. The second test starts the
 * example the same way before it creates an InAppPurchase, so the app and its database exist when
 * the purchase events fire.
 */
using System;
using System.IO;
using System.Threading;
using J5.Droid.InjectionClasses;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    [Collection("App")]
    public class AndroidHeadTests
    {
        [Fact]
        public void MainActivityOpensOnTheLevelListFromTheAssetsDatabaseAndAWordLessonRuns()
        {
            var data = Directory.CreateTempSubdirectory("j5android").FullName;

            var screen = RunExample(data, "tap 今\ntap はい\nwait 500\ntap OK\nquit\n", "Android.Example");

            Assert.True(File.Exists(Path.Combine(data, "files", "j5.sqlite")));
            Assert.Contains("[2] 今 | Lesson 1", screen);
            Assert.Contains("(speak ja_JP) あのう", screen);
            Assert.Contains("Which of these is...", screen);
            Assert.Contains("text: OK  font: SFUIText-Light.ttf#SF UI Text", screen);
        }

        [Fact]
        public void InAppPurchaseReportsALevelUnpaid()
        {
            RunExample(Directory.CreateTempSubdirectory("j5android").FullName, "quit\n", "Android.Example");
            var inAppPurchase = new InAppPurchase();
            var levelLoaded = new ManualResetEventSlim();
            var answered = new ManualResetEventSlim();
            string answer = null;
            inAppPurchase.ProductLoaded += (sender, e) => { if (!e.IsAllLevels) levelLoaded.Set(); };
            // ??= keeps only the first reply, so a later completion cannot overwrite the error
            // that the assertions check.
            inAppPurchase.ErrorReceived += (sender, e) => { answer ??= e.Message; answered.Set(); };
            inAppPurchase.PurchaseCompleted += (sender, e) => { answer ??= "completed"; answered.Set(); };

            inAppPurchase.InitForLevel(3);
            Assert.True(levelLoaded.Wait(TimeSpan.FromSeconds(10)));
            inAppPurchase.PurchaseLevel();

            Assert.True(answered.Wait(TimeSpan.FromSeconds(10)));
            Assert.Equal("Payment Not Allowed 102", answer);
            Assert.Equal(0, DB.Settings.PURCH3);
            Assert.False(App.PremiumContentPurchased);
        }
    }
}
