/*
 * Converts a System.Drawing colour to an opaque UIKit colour, ignoring its alpha.
 */
using System.Drawing;
using UIKit;

namespace J5.iOS.Extensions
{
    public static class UIColorExtensions
    {
        public static UIColor ToUIColor(this Color color)
        {
            return UIColor.FromRGB(color.R, color.G, color.B);
        }
    }
}
