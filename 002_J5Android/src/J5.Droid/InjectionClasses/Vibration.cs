/*
 * Vibrates the device once for 100 milliseconds at the default amplitude, looking up the vibrator
 * service on each call.
 */
using Android.App;
using Android.Content;
using Android.OS;
using J5.InjectedInterfaces;

namespace J5.Droid.InjectionClasses
{
    public class Vibration : IVibration
    {
        public void Vibrate()
        {
            var vibrator = (Vibrator)Application.Context.GetSystemService(Context.VibratorService);
            vibrator.Vibrate(VibrationEffect.CreateOneShot(100, VibrationEffect.DefaultAmplitude));
        }
    }
}
