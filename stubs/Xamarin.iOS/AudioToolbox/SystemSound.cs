// Stand-in for Xamarin.iOS (headless): AudioToolbox system sounds; this machine has no vibration motor or speaker, so playing one has no effect.
namespace AudioToolbox
{
	public class SystemSound
	{
		public static SystemSound Vibrate { get; } = new SystemSound();

		public void PlaySystemSound()
		{
		}
	}
}
