/*
 * Platform text measuring: finds the largest font size that fits a box, and measures a string's
 * width or height, optionally wrapped to a given width.
 */
namespace J5.InjectedInterfaces
{
    public interface IMaxFontSize
    {
        float MaxFontSizeForSize(double width, double height, string fontName, string text);
        double WidthForString(string inString, string fontName, float fontSize);
        double HeightForString(string inString, string fontName, float fontSize);
        double HeightForStringWithWidth(string inString, string fontName, float fontSize, float width, int paddingRowsAtBottom);
    }
}
