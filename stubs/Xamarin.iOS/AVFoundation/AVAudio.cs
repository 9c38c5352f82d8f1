// Stand-in for Xamarin.iOS (headless): AVFoundation's sound-file player and speech synthesizer; there is no audio device, so what would be heard is written to the console and a sound or an utterance finishes a short sound's length after it starts, on the thread that started it.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Foundation;

namespace AVFoundation
{
	public class AVStatusEventArgs : EventArgs
	{
		public AVStatusEventArgs(bool status) => Status = status;

		public bool Status { get; }
	}

	public class AVAudioPlayer : NSObject
	{
		static readonly TimeSpan ShortSound = TimeSpan.FromMilliseconds(300);

		// The end of a sound started now, a short sound's length later, on the thread that started it (the UI thread), as the delegate callbacks come.
		internal static void AfterShortSound(Action end) =>
			Task.Delay(ShortSound).ContinueWith(_ => end(), SynchronizationContext.Current == null ? TaskScheduler.Default : TaskScheduler.FromCurrentSynchronizationContext());

		public event EventHandler<AVStatusEventArgs> FinishedPlaying;

		AVAudioPlayer(NSUrl url) => Url = url;

		public NSUrl Url { get; }

		public static AVAudioPlayer FromUrl(NSUrl url) => File.Exists(url.Path) ? new AVAudioPlayer(url) : null;

		public bool Play()
		{
			Console.WriteLine($"(play {Path.GetRelativePath(NSBundle.MainBundle.BundlePath, Url.Path)})");
			AfterShortSound(() => FinishedPlaying?.Invoke(this, new AVStatusEventArgs(true)));
			return true;
		}
	}

	public class AVSpeechSynthesisVoice : NSObject
	{
		AVSpeechSynthesisVoice(string language) => Language = language;

		public string Language { get; }

		public static AVSpeechSynthesisVoice FromLanguage(string language) => new AVSpeechSynthesisVoice(language);
	}

	public class AVSpeechUtterance : NSObject
	{
		public AVSpeechUtterance(string speechString) => SpeechString = speechString;

		public string SpeechString { get; }

		public AVSpeechSynthesisVoice Voice { get; set; }
	}

	public class AVSpeechSynthesizerUteranceEventArgs : EventArgs
	{
	}

	public class AVSpeechSynthesizer : NSObject
	{
		public event EventHandler<AVSpeechSynthesizerUteranceEventArgs> DidFinishSpeechUtterance;

		public void SpeakUtterance(AVSpeechUtterance utterance)
		{
			Console.WriteLine($"(speak {utterance.Voice?.Language}) {utterance.SpeechString}");
			AVAudioPlayer.AfterShortSound(() => DidFinishSpeechUtterance?.Invoke(this, new AVSpeechSynthesizerUteranceEventArgs()));
		}
	}
}
