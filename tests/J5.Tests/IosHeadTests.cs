using System;
using System.IO;
using Foundation;
using J5.iOS;
using J5.ViewModels;
using J5.Views;
using SQLite;
using UIKit;
using Xamarin.Forms;
using Xunit;

namespace J5.Tests
{
    [Collection("App")]
    public class IosHeadTests : IDisposable
    {
        readonly string home = Environment.GetEnvironmentVariable("HOME");
        readonly string personal;

        public IosHeadTests()
        {
            var bundled = Path.Combine(NSBundle.MainBundle.BundlePath, "j5.sqlite");
            if (!File.Exists(bundled))
                DB.CreateBundledDatabase(bundled);

            var testHome = Path.Combine(Path.GetTempPath(), "j5-ios-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("HOME", testHome);
            personal = Path.Combine(testHome, "Documents");
            Directory.CreateDirectory(personal);
        }

        public void Dispose() => Environment.SetEnvironmentVariable("HOME", home);

        [Fact]
        public void FreshInstallCopiesTheBundledDatabaseAndOpensOnTheLevelList()
        {
            LaunchAndAssertLevelList();
        }

        [Fact]
        public void J3InstallIsRenamedWithWalAndShmKeepingProgressAndOpensOnTheLevelList()
        {
            var old = Path.Combine(Path.GetTempPath(), "j3-" + Guid.NewGuid().ToString("N") + ".sqlite");
            File.Copy(Path.Combine(NSBundle.MainBundle.BundlePath, "j5.sqlite"), old);
            using (var j3 = new SQLiteConnection(old))
            {
                j3.ExecuteScalar<string>("PRAGMA journal_mode=WAL");
                j3.Execute("UPDATE PROG SET ETOK_LEVEL = 3 WHERE id = 1");
                foreach (var suffix in new[] { "", "-wal", "-shm" })
                    File.Copy(old + suffix, Path.Combine(personal, "j3.sqlite" + suffix));
            }

            LaunchAndAssertLevelList();

            Assert.False(File.Exists(Path.Combine(personal, "j3.sqlite")));
            Assert.Equal(3, DB.GetProg(1).GetAwaiter().GetResult().ETOK_LEVEL);
        }

        void LaunchAndAssertLevelList()
        {
            var appDelegate = new AppDelegate();

            Assert.True(appDelegate.FinishedLaunching(UIApplication.SharedApplication, new NSDictionary()));
            HeadlessDispatcher.RunUntilIdle();

            Assert.Equal(Path.Combine(personal, "j5.sqlite"), DB.Connection.DatabasePath);
            var page = Assert.IsType<LevelSelectPage>(((NavigationPage)appDelegate.Application.MainPage).CurrentPage);
            Assert.NotEmpty(((LevelSelectViewModel)page.BindingContext).RowDatas);
        }
    }
}
