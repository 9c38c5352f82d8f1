/*
 * Converts a System.Drawing color to an Android color, channel by channel, keeping alpha.
 */
using Android.Graphics;

namespace J5.Droid.Extensions
{
    public static class AndroidColorExtensions
    {
        public static Color ToAndroidColor(this System.Drawing.Color color)
        {
            return new Color(color.R, color.G, color.B, color.A);
        }
    }
}
