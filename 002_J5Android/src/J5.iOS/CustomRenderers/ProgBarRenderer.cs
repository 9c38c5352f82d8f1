/*
 * Draws ProgBar as a rounded bar: two end circles of radius height/2 joined by a rectangle in
 * Theme.ButtonBackgroundColor, with the filled part painted in Theme.ProgBarColor. The renderer
 * redraws when Width or ProgressPercent changes, caching the ProgBar from the change event for
 * Draw to read.
 */
using J5.Droid.Extensions;
using J5.Views.CustomControls;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using ScrollView = Xamarin.Forms.ScrollView;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(ProgBar), typeof(J5.iOS.CustomRenderers.ProgBarRenderer))]
namespace J5.iOS.CustomRenderers
{
    public class ProgBarRenderer : ViewRenderer
    {
        ProgBar progBar;

        public ProgBarRenderer(global::Android.Content.Context context)
            : base(context)
        {
            AutoPackage = false;
            // Lets Android call the Draw override on this view group, which otherwise skips
            // drawing.
            SetWillNotDraw(false);
            this.Invalidate();
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            // progBar is assigned only here, from the sender of a property change.
            progBar = sender as ProgBar;

            if (progBar != null)
            {
                if (e.PropertyName == "Width" || e.PropertyName == "ProgressPercent")
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// ProgressPercent maps onto three pieces: any value above 0 fills the left cap, 1 to 99
        /// fill the middle rectangle in proportion, and exactly 100 also fills the right cap.
        /// </summary>
        public override void Draw(global::Android.Graphics.Canvas canvas)
        {
            var height = canvas.Height;
            var width = canvas.Width;

            var radius = height / 2f;
            var rectLen = width - height;

            Color backGroundColor = Theme.ButtonBackgroundColor.ToAndroidColor();
            Color progColor = Theme.ProgBarColor.ToAndroidColor();

            var myPaint = new global::Android.Graphics.Paint();
            myPaint.SetStyle(global::Android.Graphics.Paint.Style.Fill);

            //left circle
            myPaint.Color = backGroundColor;
            canvas.DrawCircle(radius, radius, radius, myPaint);
            if (progBar.ProgressPercent > 0)
            {
                myPaint.Color = progColor;
                canvas.DrawCircle(radius, radius, radius, myPaint);
            }

            //right circle
            myPaint.Color = backGroundColor;
            canvas.DrawCircle((width-radius), radius, radius, myPaint);
            
            //current background color
            myPaint.Color = backGroundColor;
            // The background rectangle runs from one cap centre to the other, covering the inner
            // halves of both circles.
            canvas.DrawRect(radius, 0, width-radius, height, myPaint);

            // (p-1)/98 gives 0 at 1 and 1 at 99. For example, width 200 and height 20 give radius
            // 10 and rectLen 180, and 50 fills from 10 to 100. At 100 the ratio is slightly above
            // 1, and the overshoot falls inside the right cap.
            var rectPercent = (progBar.ProgressPercent-1) / 98.0;
            if (rectPercent > 0)
            {
                myPaint.Color = progColor;
                canvas.DrawRect(radius, 0, (float)(radius + rectLen * rectPercent), height, myPaint);
            }

            //right circle progress
            if (progBar.ProgressPercent == 100)
            {
                myPaint.Color = progColor;
                canvas.DrawCircle((width - radius), radius, radius, myPaint);
            }
        }

    }
}
