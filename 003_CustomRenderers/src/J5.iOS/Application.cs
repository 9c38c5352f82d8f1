/*
 * Starts the iOS app. Main hands control to UIKit with the registered AppDelegate.
 * FinishedLaunching installs a certificate check, prepares the SQLite database path, starts
 * Xamarin.Forms, and loads the shared App with the iOS service implementations. If j3.sqlite
 * exists but j5.sqlite does not, the j3 files are renamed to j5 names; if j5.sqlite is still
 * missing, the bundled copy is copied into the personal folder.
 */
using System;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Foundation;
using UIKit;
using J5.InjectedInterfaces;
using Xamarin.Forms;

namespace J5.iOS
{
	public class Application
	{
		// This is the main entry point of the application.
		static void Main(string[] args)
		{
			// if you want to use a different Application Delegate class from "AppDelegate"
			// you can specify it here.
			UIKit.UIApplication.Main(args, null, "AppDelegate");
		}
	}

    /// <summary>
    /// The registered name has to match the delegate name passed to UIApplication.Main, or UIKit
    /// cannot find this class.
    /// </summary>
    [Register("AppDelegate")]
    public class AppDelegate : Xamarin.Forms.Platform.iOS.FormsApplicationDelegate
    {
        public AppId appId = AppId.Male;

        public override bool FinishedLaunching(UIApplication app, NSDictionary options)
        {

            // A server certificate passes only when .NET reported no SSL policy errors for it.
            ServicePointManager.ServerCertificateValidationCallback += delegate(
                Object obj, X509Certificate certificate, X509Chain chain,
                SslPolicyErrors errors)
            {
                return errors == SslPolicyErrors.None;
            };

            // Runs before LoadApplication because App is built with the database path this
            // returns.
            var fileName = renameOldDBOrUseCopy();

            // Forms must be initialised before the App object and its pages are created.
            global::Xamarin.Forms.Forms.Init();
            LoadApplication(new App(appId, fileName, new J5.iOS.InjectionClasses.AudioPlayer(), new J5.iOS.InjectionClasses.Vibration(),
                new J5.iOS.InjectionClasses.UniqueIDHelper(), new J5.iOS.CustomRenderers.MaxFontSize(), new J5.iOS.InjectionClasses.ReviewRequest(), new J5.iOS.InjectionClasses.InAppPurchase(), null, new J5.iOS.InjectionClasses.BundlePathHelper()));

            UIApplication.SharedApplication.StatusBarHidden = true;

            Plugin.Segmented.Control.iOS.SegmentedControlRenderer.Initialize();

            return base.FinishedLaunching(app, options);
        }

        private string renameOldDBOrUseCopy()
        {
            string Library = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            string oldDBFile = System.IO.Path.Combine(Library, "j3.sqlite");
            string newDBFile = System.IO.Path.Combine(Library, "j5.sqlite");

            if (System.IO.File.Exists(oldDBFile) && !System.IO.File.Exists(newDBFile))
            {
                // The -wal and -shm companions are renamed with the main file so SQLite still
                // pairs the journal with the database.
                RenameFileIfExists(Library, "j3.sqlite", "j5.sqlite");
                RenameFileIfExists(Library, "j3.sqlite-wal", "j5.sqlite-wal");
                RenameFileIfExists(Library, "j3.sqlite-shm", "j5.sqlite-shm");
            }
            else if (!System.IO.File.Exists(newDBFile))
            {
                var usecase = 0; //Default
                if (usecase == 0)
                {
                    var sqliteFilename = "j5.sqlite";
                    string libraryPath = System.IO.Path.Combine(NSBundle.MainBundle.BundlePath, sqliteFilename);
                    // If the bundle holds no j5.sqlite, nothing is copied and the returned path
                    // points to a file that does not exist yet.
                    if (System.IO.File.Exists(libraryPath))
                    {
                        System.IO.File.Copy(libraryPath, newDBFile);
                    }
                }
                else if (usecase == 1)
                {
                    //Use old DB from dbscript
                    var sqliteFilename = "j3DB2.sqlite";
                    string libraryPath = System.IO.Path.Combine(NSBundle.MainBundle.BundlePath, sqliteFilename);

                    if (System.IO.File.Exists(libraryPath))
                    {
                        System.IO.File.Copy(libraryPath, newDBFile);
                    }
                }
            }

            // The j5 path is returned whichever branch ran.
            return newDBFile;
        }

        private void RenameFileIfExists(string directory, string fileToRename, string newFileName)
        {
            try
            {
                var oldFileName = System.IO.Path.Combine(directory, fileToRename);
                var newFilename = System.IO.Path.Combine(directory, newFileName);
                System.IO.File.Move(oldFileName, newFilename);
            }
            catch (Exception e)
            {
                // A failed rename is reported in the background without being awaited, so launch
                // goes on and the other renames are still tried.
                System.Threading.Tasks.Task.Run(async () => { await Server.ServerHelper.SendCommentAsync("AppDelegate.RenameFileIfExists", e.ToString()).ConfigureAwait(false); });
            }
        }
    }
}
