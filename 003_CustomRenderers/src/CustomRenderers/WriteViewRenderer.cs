/*
 * Turns a WriteViewModel's image into a drawing surface. Touches are filtered, so on tablets in
 * pencil mode only stylus touches count. Each touch is turned into a Cord on a 0–1000 scale based
 * on width and handed to the model's CheckTouchDown, CheckTouchMove or CheckTouchEnd. When the
 * model accepts a move or end, a white round-capped segment from the previous touch point to the
 * current one is stroked onto the existing image, so strokes build up. Width and height cached
 * from property changes size the drawing context. The model clears the drawing through its
 * ClearStrokes delegate.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using CoreGraphics;
using Foundation;
using J5.Model;
using J5.ViewModels.CustomControls;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.iOS;
using Application = Xamarin.Forms.Application;

[assembly: ExportRenderer(typeof(WriteViewModel), typeof(J5.iOS.CustomRenderers.WriteViewRenderer))]

namespace J5.iOS.CustomRenderers
{
    public class WriteViewRenderer : ImageRenderer
    {
        /// <summary>
        /// Refreshed from the sender on each property change; the touch handlers and DrawLine
        /// dereference it.
        /// </summary>
        private WriteViewModel writeView;

        /// <summary>
        /// currentLocation and lastLocation are in view points; each GetTouchCordinate call moves
        /// current into last before reading the new touch, so DrawLine always strokes the latest
        /// step.
        /// </summary>
        private CGPoint currentLocation = new CGPoint();
        private CGPoint lastLocation = new CGPoint();

        /// <summary>
        /// Cached size truncated to whole points; values of -1 or below are ignored, so the last
        /// valid size is kept.
        /// </summary>
        private double width = 0;
        private double height = 0;

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            writeView = sender as WriteViewModel;

            if (writeView != null)
            {
                if (e.PropertyName == "Width" || e.PropertyName == "Height" || e.PropertyName == "ProgressPercent")
                {
                    if (writeView.Width > -1.0)
                    {
                        width = (int)writeView.Width;
                    }

                    if (writeView.Height > -1.0)
                    {
                        height = (int)writeView.Height;
                    }

                    // Redraws only once both dimensions exceed 1, so the image context is never
                    // sized to zero.
                    if (width > 1.0 && height > 1.0)
                    {
                        SetNeedsDisplay();
                    }
                }
            }
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                (e.NewElement as WriteViewModel).ClearStrokes = () =>
                {
                    // Lets the shared model wipe the drawing without holding a reference to this
                    // renderer.
                    ResetStrokes();
                };
            }
        }

        private void ResetStrokes()
        {
            // DrawLine always paints over the current image, so clearing it throws away all
            // earlier strokes.
            Control.Image = null;
        }

        // iPad Pro - all mumbo jumbo done here
        public override void TouchesBegan(NSSet touches, UIEvent evt)
        {
            base.TouchesBegan(touches, evt);

            var validTouches = FilterApplePencilTouchesIfNeeded(touches);

            if (validTouches.Any())
            {
                // A touch down only records the starting point; nothing is drawn until a move or
                // end is accepted.
                writeView.CheckTouchDown(GetTouchCordinate(validTouches));
            }
        }

        public override void TouchesMoved(NSSet touches, UIEvent evt)
        {
            base.TouchesMoved(touches, evt);

            var validTouches = FilterApplePencilTouchesIfNeeded(touches);

            // Because of the &&, coordinates (and the stored points) update only when a valid
            // touch exists, and a segment is drawn only if the model accepts the move.
            if (validTouches.Any() && writeView.CheckTouchMove(GetTouchCordinate(validTouches)))
            {
                DrawLine();
            }
        }

        public override void TouchesEnded(NSSet touches, UIEvent evt)
        {
            base.TouchesEnded(touches, evt);

            var validTouches = FilterApplePencilTouchesIfNeeded(touches);

            if (validTouches.Any() && writeView.CheckTouchEnd(GetTouchCordinate(validTouches)))
            {
                DrawLine();
            }
        }

        /// <summary>
        /// Filters out taps the user has with either Apple Pencil or finger - depending on settings.
        /// </summary>
        /// <param name="touches"></param>
        /// <returns></returns>
        private NSSet FilterApplePencilTouchesIfNeeded(NSSet touches)
        {
            // On non-tablets, or when APPLEPENCILMODE is 0, every touch passes; otherwise finger
            // touches give an empty set and the handlers do nothing.
            if (Device.Idiom != TargetIdiom.Tablet || DB.Settings.APPLEPENCILMODE == 0)
            {
                return touches;
            }

            NSMutableSet returnTouches = new NSMutableSet();
            touches.ForEach(o =>
            {
                if (o is UITouch && (o as UITouch).Type == UITouchType.Stylus)
                {
                    returnTouches.Add(o);
                }
            });

            return returnTouches;
        }

        private void DrawLine()
        {
            // The stroke is 1% of the element width, then scaled at the SetLineWidth call, so it
            // ends up about 10 points wide: for width 300, 3 / 300 × 1000 = 10.
            var strokeWidth = (writeView.Width / 100);

            UIGraphics.BeginImageContextWithOptions(new CGSize(width, height), false, 0f);

            if (Control == null)
            {
                return;
            }

            // Draws the existing image into the new context first, so the new segment is added on
            // top of earlier strokes.
            Control.Image?.Draw(new CGRect(0, 0, width, height));

            var cgContext = UIGraphics.GetCurrentContext();
            if (cgContext != null)
            {
                cgContext.MoveTo(lastLocation.X, lastLocation.Y);
                cgContext.AddLineToPoint(currentLocation.X, currentLocation.Y);

                cgContext.SetLineCap(CGLineCap.Round);
                cgContext.SetLineWidth((float)ConvertToCordinate(strokeWidth));
                cgContext.SetBlendMode(CGBlendMode.Normal);

                cgContext.SetStrokeColor(Color.White.ToCGColor());
                cgContext.StrokePath();

                // The snapshot with the new segment replaces the control's image and becomes the
                // base for the next segment.
                Control.Image = UIGraphics.GetImageFromCurrentImageContext();
                Control.Alpha = 1.00f;

                UIGraphics.EndImageContext();
            }
        }

        private Cord GetTouchCordinate(NSSet touches)
        {
            // Only one touch is used, whichever AnyObject returns, so multi-touch input follows
            // just one finger or stylus.
            var touch = touches.AnyObject as UITouch;
            if (touch != null)
            {
                lastLocation = currentLocation;
                currentLocation = touch.LocationInView(this);
                return new Cord(ConvertToCordinate(currentLocation.X), ConvertToCordinate(currentLocation.Y));
            }

            // Returns null when the set holds no UITouch, and the stored points stay as they were.
            return null;
        }

        private double ConvertToCordinate(double location)
        {
            // Both axes are divided by width, so x=150 in a 300-wide view gives 500, and y=150
            // also gives 500 whatever the height.
            return location / width * 1000;
        }
    }
}
