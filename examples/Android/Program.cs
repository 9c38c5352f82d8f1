using System;
using System.IO;
using Android.App;
using Headless;
using J5;
using J5.Droid;

// Does the Android host's part for the Android head: the Assets folder beside the program holds the APK's assets (its j5.sqlite is
// made from the course text, the head's build puts the kana sounds there) and the app's data folder (ANDROID_DATA) holds its files
// folder; the main activity is created as Android creates it, then the app goes to the text screen. Usage: Android.Example <data folder> [load mode]
Environment.SetEnvironmentVariable("ANDROID_DATA", Path.GetFullPath(args[0]));
if (args.Length > 1)
	App.LoadMode = Enum.Parse<LoadMode>(args[1]);

var bundled = Path.Combine(Directory.CreateDirectory(Path.Combine(AppContext.BaseDirectory, "Assets")).FullName, "j5.sqlite");
File.Delete(bundled);
DB.CreateBundledDatabase(bundled);

var activity = new MainActivity();
new Instrumentation().CallActivityOnCreate(activity, null);
new Screen(activity.Application).Run(Console.In);
