/*
 * Platform vibration, called by App.Vibrate when the VIBRATEONWRONG setting is 1.
 */
namespace J5.InjectedInterfaces
{
    public interface IVibration
    {
        void Vibrate();
    }
}
