using System;
using System.IO;
using Headless;
using J5;

// Does a phone head's part (as the iOS AppDelegate does: keep an old j3.sqlite, else copy the bundled j5.sqlite into
// the Personal folder), then hands the app to the text screen. Usage: Headless [personal folder] [load mode]
if (Environment.GetEnvironmentVariable("J5_SERVER_URI") == null)
	Environment.SetEnvironmentVariable("J5_SERVER_URI", "http://127.0.0.1:5055");
var personal = Path.GetFullPath(args.Length > 0 ? args[0] : "personal");
if (args.Length > 1)
	App.LoadMode = Enum.Parse<LoadMode>(args[1]);
var bundle = Path.Combine(AppContext.BaseDirectory, "bundle");
Directory.CreateDirectory(personal);
Directory.CreateDirectory(bundle);

var file = Path.Combine(personal, "j5.sqlite");
var oldFile = Path.Combine(personal, "j3.sqlite");
if (!File.Exists(file))
{
	if (File.Exists(oldFile))
	{
		foreach (var suffix in new[] { "", "-wal", "-shm" })
			if (File.Exists(oldFile + suffix))
				File.Move(oldFile + suffix, file + suffix);
	}
	else
	{
		var bundled = Path.Combine(bundle, "j5.sqlite");
		File.Delete(bundled);
		DB.CreateBundledDatabase(bundled);
		File.Copy(bundled, file);
	}
}

var app = new App(AppId.Male, file, new AudioPlayer(), new Vibration(), new UniqueID(), new MaxFontSize(), new ReviewRequest(), null, null, new BundlePathHelper(bundle));
new Screen(app).Run(Console.In);
