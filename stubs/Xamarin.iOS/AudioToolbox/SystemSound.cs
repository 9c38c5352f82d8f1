// Stand-in for Xamarin.iOS (headless): AudioToolbox system sounds; this machine has no vibration motor, so a vibration is written to the console.
using System;

namespace AudioToolbox
{
	public class SystemSound
	{
		public static SystemSound Vibrate { get; } = new SystemSound();

		public void PlaySystemSound() => Console.WriteLine("(vibrate)");
	}
}
