// Stand-ins for the device services a head injects into App: audio, vibration, user account id (J5_USER_ACCOUNT), font measuring, review prompt, bundle folder.
using System;
using System.IO;
using System.Linq;
using J5.EventArguments;
using J5.InjectedInterfaces;
using J5.Model.SQLEntities;
using Xamarin.Forms;

namespace Headless
{
	public class AudioPlayer : IAudioPlayer
	{
		public event EventHandler audioFinished;

		public void Play(string text) => Say("speak ja: " + text);
		public void Play(W w) => Say("speak ja: " + w.K);
		public void PlayEng(string text) => Say("speak en: " + text);
		public bool CanPlayMp3(string path) => !string.IsNullOrEmpty(path);
		public void PlayMp3(string path) => Say("play " + path);

		void Say(string what)
		{
			Console.WriteLine("♪ " + what);
			Device.BeginInvokeOnMainThread(() => audioFinished?.Invoke(this, EventArgs.Empty));
		}
	}

	public class Vibration : IVibration
	{
		public int Count { get; private set; }

		public void Vibrate()
		{
			Count++;
			Console.WriteLine("(vibrate)");
		}
	}

	public class UniqueID : IUniqueID
	{
		public event EventHandler<UniqueIDReceivedEventArgs> ReceivedEvent;

		public void Request() => ReceivedEvent?.Invoke(this, new UniqueIDReceivedEventArgs(Environment.GetEnvironmentVariable("J5_USER_ACCOUNT")));
	}

	public class MaxFontSize : IMaxFontSize
	{
		const double LineHeight = 1.2;

		static double Ems(string line) => line.Sum(c => c > 0x2E80 ? 1.0 : 0.55);

		public double WidthForString(string inString, string fontName, float fontSize) =>
			(inString ?? "").Split('\n').Max(l => Ems(l)) * fontSize;

		public double HeightForString(string inString, string fontName, float fontSize) =>
			(inString ?? "").Split('\n').Length * fontSize * LineHeight;

		public double HeightForStringWithWidth(string inString, string fontName, float fontSize, float width, int paddingRowsAtBottom) =>
			((inString ?? "").Split('\n').Sum(l => Math.Max(1, Math.Ceiling(Ems(l) * fontSize / width))) + paddingRowsAtBottom) * fontSize * LineHeight;

		public float MaxFontSizeForSize(double width, double height, string fontName, string text)
		{
			var size = 1f;
			while (size < 200 && WidthForString(text, fontName, size + 1) <= width && HeightForString(text, fontName, size + 1) <= height)
				size++;
			return size;
		}
	}

	public class ReviewRequest : IReviewRequest
	{
	}

	public class BundlePathHelper : IBundlePathHelper
	{
		readonly string bundleFolder;

		public BundlePathHelper(string bundleFolder) => this.bundleFolder = bundleFolder;

		public string GetHintImagePath(string fileName) => Path.Combine(bundleFolder, fileName);
	}
}
