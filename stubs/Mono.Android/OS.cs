// Stand-in for Mono.Android (headless): Android.OS bundle, the main looper (run by Instrumentation after each lifecycle call) and the vibrator.
using System;
using System.Collections.Generic;

namespace Android.OS
{
	public class Bundle : Java.Lang.Object
	{
	}

	public sealed class Looper
	{
		readonly Queue<Action> messages = new Queue<Action>();

		public static Looper MainLooper { get; } = new Looper();

		internal void Enqueue(Action action)
		{
			lock (messages)
				messages.Enqueue(action);
		}

		internal void RunPending()
		{
			while (true)
			{
				Action next;
				lock (messages)
				{
					if (messages.Count == 0)
						return;
					next = messages.Dequeue();
				}
				next();
			}
		}
	}

	public class Handler : Java.Lang.Object
	{
		readonly Looper looper;

		public Handler(Looper looper) => this.looper = looper;

		public bool Post(Action action)
		{
			looper.Enqueue(action);
			return true;
		}
	}

	public sealed class VibrationEffect : Java.Lang.Object
	{
		public const int DefaultAmplitude = -1;

		VibrationEffect(long milliseconds) => Milliseconds = milliseconds;

		internal long Milliseconds { get; }

		public static VibrationEffect CreateOneShot(long milliseconds, int amplitude) => new VibrationEffect(milliseconds);
	}

	// There is no motor here: a vibration is written to the console.
	public class Vibrator : Java.Lang.Object
	{
		public void Vibrate(VibrationEffect vibe) => Console.WriteLine($"(vibrate {vibe.Milliseconds} ms)");
	}
}
