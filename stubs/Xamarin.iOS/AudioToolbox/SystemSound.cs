// Stand-in for Xamarin.iOS (headless): AudioToolbox system sounds; this machine has no vibration motor or speaker, so playing one has no effect.
namespace AudioToolbox
{
	public class SystemSound
	{
		SystemSound(uint soundId) => SoundId = soundId;

		public static SystemSound Vibrate { get; } = new SystemSound(4095);

		public uint SoundId { get; }

		public void PlaySystemSound()
		{
		}
	}
}
