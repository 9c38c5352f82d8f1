/*
 * Draws a pill-shaped progress bar. Two circles as wide as the bar is tall sit at the ends, joined
 * by a rectangle, all in the background colour. The progress colour is then laid over the left
 * circle, over a share of the rectangle that matches ProgressPercent, and over the right circle at
 * exactly 100. A redraw is requested whenever Width or ProgressPercent changes.
 */
using System.ComponentModel;
using J5.Views.CustomControls;
using J5.iOS.Extensions;
using UIKit;
using Xamarin.Forms.Platform.iOS;
using CoreGraphics;

[assembly: Xamarin.Forms.ExportRenderer(typeof(ProgBar), typeof(J5.iOS.CustomRenderers.ProgBarRenderer))]

namespace J5.iOS.CustomRenderers
{
    public class ProgBarRenderer : ViewRenderer
    {
        /// <summary>
        /// Set from the sender on property changes and read in Draw, so Draw depends on a property
        /// change having already stored the element.
        /// </summary>
        private ProgBar progBar;
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            progBar = sender as ProgBar;

            if (progBar != null)
            {
                if (e.PropertyName == "Width" || e.PropertyName == "ProgressPercent")
                {
                    SetNeedsDisplay();
                }
            }
        }

        public override void Draw(CGRect rect)
        {
            base.Draw(rect);

            var height = rect.Height;
            var width = rect.Width;

            // The middle rectangle spans from the left circle's centre to the right circle's
            // centre; for a 200×20 bar it runs from x=10 to x=190.
            var rectWidth = width - height;

            var circleBackgroundColor = Theme.ButtonBackgroundColor.ToUIColor();
            var circleColor = Theme.ProgBarColor.ToUIColor();

            //A circle is a square with rounded corners
            CGRect firstCircleRect = new CGRect(0, 0, height, height);
            UIBezierPath firstCircleShape = UIBezierPath.FromOval(firstCircleRect);
            circleBackgroundColor.SetFill();
            firstCircleShape.Fill();

            //Draw the circle progress if needed
            if (progBar.ProgressPercent > 0)
            {
                // Any positive progress fills the whole left circle, not part of it.
                UIBezierPath circleProgressShape = UIBezierPath.FromOval(firstCircleRect);
                circleColor.SetFill();
                circleProgressShape.Fill();
            }

            //This is a circle that is on the end
            CGRect secondCircleRect = new CGRect(width - height, 0, height, height);
            UIBezierPath secondCircleShape = UIBezierPath.FromOval(secondCircleRect);
            circleBackgroundColor.SetFill();
            secondCircleShape.Fill();

            //This is the middle part of the bar
            //a rectangle is based on this origin: (x,y) the width size and height size
            UIBezierPath rectPath = UIBezierPath.FromRect(new CGRect(height / 2, 0, rectWidth, height));
            circleBackgroundColor.SetFill();
            rectPath.Fill();

            // Maps ProgressPercent to a fraction of the middle rectangle: 1 gives 0 (no fill), 50
            // gives 49/98 = 0.5, and 99 gives 1. At 100 it is 99/98, so the fill runs slightly
            // into the end circle, which is then filled completely below.
            var progFloat = (progBar.ProgressPercent - 1) / 98.0;
            if (progFloat > 0)
            {
                UIBezierPath rectProgressPath =
                    UIBezierPath.FromRect(new CGRect((double)(height / 2), 0d, (double)rectWidth * progFloat, (double)height));
                circleColor.SetFill();
                rectProgressPath.Fill();
            }

            //Draw the show the end if needed
            if (progBar.ProgressPercent == 100)
            {
                // The right end circle turns to the progress colour only at exactly 100.
                UIBezierPath circleProgressShape = UIBezierPath.FromOval(secondCircleRect);
                circleColor.SetFill();
                circleProgressShape.Fill();
            }
        }
    }
}
