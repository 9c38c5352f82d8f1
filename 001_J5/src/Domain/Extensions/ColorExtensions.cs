/*
 * Converts a System.Drawing colour to Xamarin.Forms by scaling each 0–255 channel to 0–1, so 255
 * becomes 1.0.
 */
namespace J5.Extensions
{
    public static class ColorExtensions
    {
        public static Xamarin.Forms.Color ToXamarinFormsColor(this System.Drawing.Color color)
        {
            return new Xamarin.Forms.Color(color.R / 255.0, color.G / 255.0, color.B / 255.0, color.A / 255.0);
        }
    }
}
