/*
 * Vibrates the device by playing the iOS system vibrate sound once.
 */
using AudioToolbox;
using J5.InjectedInterfaces;

namespace J5.iOS.InjectionClasses
{
    public class Vibration : IVibration
    {
        public void Vibrate()
        {
            SystemSound.Vibrate.PlaySystemSound();
        }
    }
}
