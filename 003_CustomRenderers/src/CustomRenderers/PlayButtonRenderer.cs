/*
 * Draws a play button, a theme-coloured filled circle with a white triangle on top, over the
 * button's drawing rect, and redraws it whenever the width changes.
 */
using System.ComponentModel;
using CoreGraphics;
using J5.iOS.Extensions;
using UIKit;
using Xamarin.Forms.Platform.iOS;

[assembly: Xamarin.Forms.ExportRenderer(typeof(J5.Views.CustomControls.PlayButton), typeof(J5.iOS.CustomRenderers.PlayButtonRenderer))]

namespace J5.iOS.CustomRenderers
{
    public class PlayButtonRenderer : ButtonRenderer
    {
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // Only width changes trigger a redraw, so the circle and triangle are recomputed at
            // the new size.
            if (e.PropertyName == "Width")
            {
                SetNeedsDisplay();
            }
        }

        public override void Draw(CGRect rect)
        {
            base.Draw(rect);

            //Draw the circle
            UIBezierPath circlePath = UIBezierPath.FromOval(rect);
            Theme.PlayButtonColor.ToUIColor().SetFill();
            circlePath.Fill();

            //Draw the play button
            UIBezierPath playPath = new UIBezierPath();

            // Triangle vertices are fractions of the bounds; for 64×64 they are (22,20), (46,32)
            // and (22,44), so the tip sits on the vertical centre.
            playPath.MoveTo(new CGPoint(Bounds.Width * 11 / 32, Bounds.Height * 5 / 16));
            playPath.AddLineTo(new CGPoint(Bounds.Width * 23 / 32, Bounds.Height * 1 / 2));
            playPath.AddLineTo(new CGPoint(Bounds.Width * 11 / 32, Bounds.Height * 11 / 16));
            playPath.ClosePath();

            UIColor.White.SetFill();
            playPath.Fill();
        }
    }
}
