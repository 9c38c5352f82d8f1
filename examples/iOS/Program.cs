using System;
using System.IO;
using System.Reflection;
using Foundation;
using Headless;
using J5;
using UIKit;
using Xamarin.Forms.Platform.iOS;

// Does the iOS host's part for the iOS head: the program folder is the app bundle (its j5.sqlite is made from the course text, the
// head's build puts the kana sounds there) and the app's home folder (HOME) holds its Personal folder, Documents; the head's Main is
// run as iOS runs it, then the app goes to the text screen. Usage: iOS.Example <home folder> [load mode]
if (Environment.GetEnvironmentVariable("J5_SERVER_URI") == null)
	Environment.SetEnvironmentVariable("J5_SERVER_URI", "http://127.0.0.1:5055");
Environment.SetEnvironmentVariable("HOME", Path.GetFullPath(args[0]));
if (args.Length > 1)
	App.LoadMode = Enum.Parse<LoadMode>(args[1]);

var bundled = Path.Combine(NSBundle.MainBundle.BundlePath, "j5.sqlite");
File.Delete(bundled);
DB.CreateBundledDatabase(bundled);
Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));

typeof(J5.iOS.Application).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
new Screen(((FormsApplicationDelegate)UIApplication.SharedApplication.Delegate).Application).Run(Console.In);
