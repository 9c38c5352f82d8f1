using System;
using System.IO;
using System.Threading;
using Android.App;
using J5.Droid;
using J5.Droid.InjectionClasses;
using J5.ViewModels;
using J5.Views;
using Xamarin.Forms;
using Xunit;
using AndroidApplication = Android.App.Application;

namespace J5.Tests
{
    public class AndroidHeadTests
    {
        static readonly Lazy<MainActivity> launched = new Lazy<MainActivity>(Launch);

        static MainActivity Launch()
        {
            var assets = Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "Assets")).FullName;
            File.Delete(Path.Combine(assets, "j5.sqlite"));
            DB.CreateBundledDatabase(Path.Combine(assets, "j5.sqlite"));
            File.Delete(Path.Combine(AndroidApplication.Context.FilesDir.AbsolutePath, "j5.sqlite"));

            var activity = new MainActivity();
            new Instrumentation().CallActivityOnCreate(activity, null);
            HeadlessDispatcher.RunUntilIdle();
            return activity;
        }

        [Fact]
        public void MainActivityOpensOnTheLevelListFromTheBundledDatabase()
        {
            var activity = launched.Value;
            HeadlessDispatcher.RunUntilIdle();

            Assert.True(File.Exists(Path.Combine(AndroidApplication.Context.FilesDir.AbsolutePath, "j5.sqlite")));
            var page = Assert.IsType<LevelSelectPage>(((NavigationPage)activity.Application.MainPage).CurrentPage);
            Assert.NotEmpty(((LevelSelectViewModel)page.BindingContext).RowDatas);
        }

        [Fact]
        public void InAppPurchaseReportsALevelUnpaid()
        {
            _ = launched.Value;
            var inAppPurchase = new InAppPurchase();
            var levelLoaded = new ManualResetEventSlim();
            var answered = new ManualResetEventSlim();
            string answer = null;
            inAppPurchase.ProductLoaded += (sender, e) => { if (!e.IsAllLevels) levelLoaded.Set(); };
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
