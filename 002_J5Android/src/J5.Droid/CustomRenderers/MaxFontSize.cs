/*
 * Measures text with Android Paint for the shared code: it fits a font size into a box and gives
 * string widths and heights at a given size. Each call builds a new Paint whose typeface is loaded
 * from the asset named before '#' in the font family, or the default typeface when the family is
 * null.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using J5.Android.CustomRenderers;
using J5.InjectedInterfaces;

namespace J5.Droid.CustomRenderers
{
    public class MaxFontSize : IMaxFontSize
    {
        private const double DefaultVerticalMaxFillPercent = 0.8;

        public static double GetVerticalOffsetPercentForFont(string fontFamily)
        {
            switch (fontFamily)
            {
                case "hiramarupro.otf#Hiragino Maru Gothic ProN":
                case "kyoukasho.ttf#DFKyoKaSho-W4":
                case "UDDigiKyokashoN-R.ttf#UD Digi Kyokasho N-R":
                    // Three listed font families get a 5% vertical offset; any other family,
                    // including null, gets none.
                    return 0.05;
                case null:
                default:
                    return 0;
            }
        }

        public static FontSizeData ForSize(Context context, double width, double height, string fontFamily, string text, double verticalMaxFillPercent)
        {
            //Start with the height as font size and shrink it until the text fits the width
            var paint = PaintForFont(context, fontFamily, (float)(height * verticalMaxFillPercent));

            // Starts at height times the fill percent and shrinks by 0.5 until the text is
            // narrower than width or the size reaches 1. Example: height 50 with fill 0.8 starts
            // at 40.
            while (paint.TextSize > 1 && paint.MeasureText(text) >= width)
            {
                paint.TextSize -= 0.5f;
            }

            var bounds = new Rect();
            paint.GetTextBounds(text, 0, text.Length, bounds);

            // Bounds are measured at the final float size, and the returned size is truncated to
            // an int.
            return new FontSizeData((int)paint.TextSize, bounds.Height(), bounds.Width());
        }

        private static Paint PaintForFont(Context context, string fontFamily, float fontSize)
        {
            var paint = new Paint { TextSize = fontSize };
            // Example: "a.ttf#Name" loads the asset "a.ttf".
            paint.SetTypeface(fontFamily == null ? Typeface.Default : Typeface.CreateFromAsset(context.Assets, fontFamily.Split('#')[0]));
            return paint;
        }

        public float MaxFontSizeForSize(double width, double height, string fontName, string text)
        {
            return ForSize(Application.Context, width, height, fontName, text, DefaultVerticalMaxFillPercent).fontSize;
        }

        public double WidthForString(string inString, string fontName, float fontSize)
        {
            return PaintForFont(Application.Context, fontName, fontSize).MeasureText(inString);
        }

        public double HeightForString(string inString, string fontName, float fontSize)
        {
            // Returns the font's line spacing; the string itself is not used.
            return PaintForFont(Application.Context, fontName, fontSize).FontSpacing;
        }

        public double HeightForStringWithWidth(string inString, string fontName, float fontSize, float width, int paddingRowsAtBottom)
        {
            var paint = PaintForFont(Application.Context, fontName, fontSize);
            var maxWidthForChar = paint.MeasureText("X");
            var heightForChar = (int)paint.FontSpacing;

            var height = 0;
            // Splits the text into paragraphs at blank lines, while single line breaks count as
            // characters. Each paragraph takes ceil(length * width of "X" / width) lines: 25
            // characters with an X 10 wide in a width of 100 take 3 lines, which is 60 at a line
            // height of 20.
            inString.Replace("\n\n", "Ñ").Split('Ñ').ToList().ForEach(o =>
            {
                height += (int)Math.Ceiling(o.Length * maxWidthForChar / width) * heightForChar;
            });

            //For there being a heigher gap at the bottom of reading task
            return height + paddingRowsAtBottom * heightForChar;
        }
    }
}
