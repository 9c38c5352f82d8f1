// Stand-in for Mono.Android (headless): text to speech and the media player. There is no speaker: what would be heard is written to the console and the end is reported a short sound's length after the start (a sound's on the thread that started it).
using System;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Java.Util;

namespace Android.Speech.Tts
{
	public enum OperationResult { Success = 0, Error = -1 }

	public enum QueueMode { Flush = 0, Add = 1 }

	public enum LanguageAvailableResult { Available = 0, CountryAvailable = 1 }

	public abstract class UtteranceProgressListener : Java.Lang.Object
	{
		public abstract void OnStart(string utteranceId);

		public abstract void OnDone(string utteranceId);

		public abstract void OnError(string utteranceId);
	}

	public class TextToSpeech : Java.Lang.Object
	{
		public interface IOnInitListener
		{
			void OnInit(OperationResult status);
		}

		bool bound;
		Locale language = Locale.Us;
		UtteranceProgressListener progressListener;

		public TextToSpeech(Context context, IOnInitListener listener) =>
			new Handler(Looper.MainLooper).Post(() =>
			{
				bound = true;
				listener.OnInit(OperationResult.Success);
			});

		/// <summary>
		/// Every locale is accepted and reported as CountryAvailable. Android answers by what the
		/// engine supports and can report the language as missing or unsupported.
		/// </summary>
		public LanguageAvailableResult SetLanguage(Locale loc)
		{
			language = loc;
			return LanguageAvailableResult.CountryAvailable;
		}

		public OperationResult SetOnUtteranceProgressListener(UtteranceProgressListener listener)
		{
			progressListener = listener;
			return OperationResult.Success;
		}

		/// <summary>
		/// The queue mode is ignored, so Flush stops nothing and each utterance ends on its own
		/// timer. On Android, Flush drops whatever is still queued or speaking.
		/// </summary>
		public OperationResult Speak(string text, QueueMode queueMode, Bundle @params, string utteranceId)
		{
			if (!bound)
				return OperationResult.Error;
			Console.WriteLine($"(speak {language}) {text}");
			Task.Run(async () =>
			{
				progressListener?.OnStart(utteranceId);
				await Task.Delay(Media.MediaPlayer.ShortSound).ConfigureAwait(false);
				progressListener?.OnDone(utteranceId);
			});
			return OperationResult.Success;
		}
	}
}

namespace Android.Media
{
	public class MediaPlayer : Java.Lang.Object
	{
		internal static readonly TimeSpan ShortSound = TimeSpan.FromMilliseconds(300);

		AssetFileDescriptor source;
		bool prepared;

		public event EventHandler Completion;

		public void SetDataSource(AssetFileDescriptor afd) => source = afd;

		public void Prepare() => prepared = source != null ? true : throw new InvalidOperationException("no data source");

		public void Start()
		{
			if (!prepared)
				throw new InvalidOperationException("not prepared");
			Console.WriteLine($"(play {source.FileName})");
			Task.Delay(ShortSound).ContinueWith(_ => Completion?.Invoke(this, EventArgs.Empty), SynchronizationContext.Current == null ? TaskScheduler.Default : TaskScheduler.FromCurrentSynchronizationContext());
		}

		public void Release()
		{
			source = null;
			prepared = false;
		}
	}
}
