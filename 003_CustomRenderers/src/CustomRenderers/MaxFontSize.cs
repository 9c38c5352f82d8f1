using System;
using System.Linq;
using CoreGraphics;
using Foundation;
using J5.Model;
using J5.Views.CustomControls;
using UIKit;
using Xamarin.Forms;

namespace J5.iOS.CustomRenderers
{
    //This renderer gets instantiated from xamarin forms as a dependency
    public class MaxFontSize : J5.InjectedInterfaces.IMaxFontSize
    {
        /// <summary>
        /// Fraction of the available height used as the starting font size. For example, height 40
        /// with "Hiragino Maru Gothic ProN" starts at 30.
        /// </summary>
        private static double GetVerticalMaxFillPercentForFontName(string fontName)
        {
            switch (fontName)
            {
                case "Hiragino Maru Gothic ProN":
                    return 0.75;
                case "SFUI-Light":
                case ".SFUI-Light":
                case "SFUIText-Semibold":
                case ".SFUIText-Semibold":
                    return 0.8;
                case "TimesNewRomanPSMT":
                    return 0.8; //there is not improvement in 0.9 - tail gets cut
                case null:
                default:
                    return 0.85;
            }
        }

        /// <summary>
        /// Linear search down from the start size in 0.1pt steps until the single-line text width
        /// is strictly less than width. Each step measures once, so going from 34 to 20 takes about
        /// 140 measurements.
        /// </summary>
        public static double ForSize(double width, double height, string fontName, string text)
        {
            //Start with height as font size
            var startFontSize = (float)(height * GetVerticalMaxFillPercentForFontName(fontName));

            var maxFontSizeWeFound = startFontSize;
            var weAreNotDoneSearching = true;

            //This adds some padding to the label we use to calculate the width so if we use this to set the font size for a label and put some
            //Highlights around each character we have room to draw the highlight strokes around the character - so some sides don't
            //get cut off
            var textPadding = 0.1f;

            var uiLabel = new UILabel
            {
                Text = text
            };

            while (weAreNotDoneSearching && maxFontSizeWeFound > 0)
            {
                //We keep trying to see how big we can set the label until we find one that fits in the given area
                uiLabel.Font = FontHelper.FontFromFontFamily(fontName, maxFontSizeWeFound);

                // UIFont.FromName returns null for a font name it does not know. This makes the
                // search throw instead of measuring with no font.
                if (uiLabel.Font == null)
                {
                    throw new ArgumentException("null check exception 1");
                }

                if (uiLabel.Text == null)
                {
                    throw new ArgumentException("null check exception 2");
                }

                if (uiLabel.Text.StringSize(uiLabel.Font).Width < width)
                {
                    weAreNotDoneSearching = false;
                }
                else
                {
                    maxFontSizeWeFound -= textPadding;
                }
            }

            // for koreans we end up at < zero sometimes - just use the multiple that we had for the button height - it does not look that good but
            // does not stop the program from working right !
            if (maxFontSizeWeFound < 0)
            {
                // If nothing fit before the loop reached zero, the start size is used even though
                // the text is wider than width.
                maxFontSizeWeFound = startFontSize;
            }

            return maxFontSizeWeFound;
        }

        /// <summary>
        /// A widthPercentage of 1 or less means 90% of the label width. Larger values are used as a
        /// percentage, so 80 on a 300-wide label gives 240.
        /// </summary>
        public static double ForLabel(Label label, double widthPercentage)
        {
            var width = 90.0;

            //This is a fancy way of saying if width percentage is greater than 1 use it
            if (widthPercentage > 1)
            {
                width = widthPercentage;
            }

            // Writes the default family back onto the label itself, not only for this calculation.
            if (label.FontFamily == null)
            {
                //If the calling method does not specify a font family use this as a default
                label.FontFamily = ".SFUI-Light";
            }

            // "MMMM" is measured when the label has no text at all.
            var text = label.Text ?? (label.FormattedText == null ? "MMMM" : label.FormattedText.ToString());

            return ForSize(width / 100 * label.Width, label.Height, label.FontFamily, text);
        }

        public double WidthForString(string inString, string fontName, float fontSize)
        {
            var inLabel = new UILabel { Text = inString, Font = FontHelper.FontFromFontFamily(fontName, fontSize) };

            return inLabel.Text.StringSize(inLabel.Font).Width;
        }

        public double HeightForString(string inString, string fontName, float fontSize)
        {
            var inLabel = new UILabel { Text = inString, Font = FontHelper.FontFromFontFamily(fontName, fontSize) };
            var a = (double)inLabel.Text.StringSize(inLabel.Font).Height;

            return a;
        }

        /// <summary>
        /// Estimates wrapped height, using the width of "X" as the width of every character.
        /// Paragraphs split at blank lines, and each gets ceil(chars * charWidth / width) rows. For
        /// example, 45 chars at 10pt each in 200pt gives 3 rows.
        /// </summary>
        public double HeightForStringWithWidth(string inString, string fontName, float fontSize, float width, int paddingRowsAtBottom)
        {

            int height = 0;

            var inLabel = new UILabel { Text = "X", Font = FontHelper.FontFromFontFamily(fontName, fontSize) };

            CGSize size = inLabel.Text.StringSize(inLabel.Font);
            var maxWidthForChar = size.Width;
            var heightForChar = size.Height;

            var parts = inString.Replace("\n\n", "Ñ").Split('Ñ');
            parts.ToList().ForEach(o =>
            {
                var charCount = o.Count();
                var rowsCountOnlyPerThisPart = (int)Math.Ceiling((double)((nfloat)charCount * maxWidthForChar / (nfloat)width));
                // The row height is truncated to whole points before it is multiplied.
                height += rowsCountOnlyPerThisPart * (int)heightForChar;
            });

            //For there being a heigher gap at the bottom of reading task
            height = height + (paddingRowsAtBottom * (int)heightForChar);

            return height;
        }
        public float MaxFontSizeForSize(double width, double height, string fontName, string text)
        {
            return (float)MaxFontSize.ForSize(width, height, fontName, text);
        }
    }
}
