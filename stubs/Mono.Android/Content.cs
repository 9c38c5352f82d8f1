// Stand-in for Mono.Android (headless): Context with the app's files folder (under the ANDROID_DATA setting, else beside the program) and Assets folder (beside the program), intents and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.Res;
using Android.OS;

namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public const string VibratorService = "vibrator";

		static readonly Resources resources = new Resources();

		public AssetManager Assets { get; } = new AssetManager(Path.Combine(AppContext.BaseDirectory, "Assets"));

		public Java.IO.File FilesDir => new Java.IO.File(Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("ANDROID_DATA") ?? AppContext.BaseDirectory, "files")).FullName);

		public virtual Resources Resources => resources;

		/// <summary>
		/// Only the vibrator service exists in this stub, and any other name gives null. Android
		/// returns many other services.
		/// </summary>
		public Java.Lang.Object GetSystemService(string name) => name == VibratorService ? new Vibrator() : null;
	}

	public class Intent : Java.Lang.Object
	{
		readonly Dictionary<string, string> extras = new Dictionary<string, string>();

		/// <summary>
		/// The action is ignored and no extras can be added, so GetStringExtra always gives null.
		/// Android's Intent keeps both.
		/// </summary>
		public Intent(string action)
		{
		}

		public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value : null;
	}
}

namespace Android.Content.Res
{
	public sealed class AssetManager : Java.Lang.Object
	{
		readonly string root;

		internal AssetManager(string root) => this.root = root;

		public Stream Open(string fileName) => File.OpenRead(Path.Combine(root, fileName));

		public AssetFileDescriptor OpenFd(string fileName)
		{
			return File.Exists(Path.Combine(root, fileName)) ? new AssetFileDescriptor(fileName) : throw new FileNotFoundException(fileName);
		}

		public string[] List(string path)
		{
			var folder = Path.Combine(root, path);
			return Directory.Exists(folder) ? Directory.GetFileSystemEntries(folder).Select(Path.GetFileName).ToArray() : new string[0];
		}
	}

	public sealed class AssetFileDescriptor : Java.Lang.Object
	{
		internal AssetFileDescriptor(string fileName) => FileName = fileName;

		internal string FileName { get; }
	}

	public sealed class Configuration : Java.Lang.Object
	{
		public void SetToDefaults()
		{
		}
	}

	public sealed class Resources : Java.Lang.Object
	{
		public Configuration Configuration { get; private set; } = new Configuration();

		public Android.Util.DisplayMetrics DisplayMetrics { get; private set; } = new Android.Util.DisplayMetrics();

		public void UpdateConfiguration(Configuration config, Android.Util.DisplayMetrics metrics)
		{
			Configuration = config;
			DisplayMetrics = metrics ?? DisplayMetrics;
		}
	}

	public sealed class ColorStateList : Java.Lang.Object
	{
		public static ColorStateList ValueOf(Android.Graphics.Color color) => new ColorStateList();
	}
}

namespace Android.Util
{
	public sealed class DisplayMetrics : Java.Lang.Object
	{
	}
}
