/*
 * Draws PlayButton as a filled circle in Theme.PlayButtonColor with a white triangle pointing
 * right, in place of the native button's painting. FontSizeData, declared alongside, holds a font
 * size and dimensions; CustomButtonRenderer receives one from MaxFontSize.ForSize. The renderer
 * records whether Height and Width have been reported through property changes. Once both have, it
 * invalidates itself, and Draw paints only after Height has been seen.
 */
using J5.Droid.Extensions;
using J5.Views.CustomControls;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using ScrollView = Xamarin.Forms.ScrollView;
using Color = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(PlayButton), typeof(J5.Android.CustomRenderers.PlayButtonRenderer))]
namespace J5.Android.CustomRenderers
{
    public class FontSizeData
    {
        public int fontSize;
        public int height;
        public int width;
        public FontSizeData(int fontSize, int height, int width)
        {
            this.fontSize = fontSize;
            this.height = height;
            this.width = width;
        }
    }

    public class PlayButtonRenderer : ButtonRenderer
    {
        bool widthSet;
        bool heightSet;
        public PlayButtonRenderer(global::Android.Content.Context context)
            : base(context)
        {
            AutoPackage = false;
            // Renderers are view groups, which skip drawing by default; this lets Android call the
            // Draw override.
            SetWillNotDraw(false);
            heightSet = false;
            widthSet = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            Control.SoundEffectsEnabled = false;
        }
        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            System.Console.WriteLine(e.PropertyName);
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "Height")
            {
                heightSet = true;
            }
            if (e.PropertyName == "Width")
            {
                widthSet = true;
            }
            // Neither flag is ever reset, so once both sizes have arrived, every later property
            // change also triggers a redraw.
            if (heightSet && widthSet)
            {
                this.Invalidate();
            }
        }
        /// <summary>
        /// base.Draw is not called, so only the shapes below are painted. The circle's diameter
        /// equals the view height, and wid shifts the triangle right by half the spare width. The
        /// coordinates use integer division: for height 64 and width 96, wid is 16 and the points
        /// are (38,20), (62,32) and (38,44).
        /// </summary>
        public override void Draw(global::Android.Graphics.Canvas canvas)
        {
            if (heightSet == true)
            {
                var height = canvas.Height;
                var width = canvas.Width;
                var wid = (width - height) > 0 ? (width - height) / 2 : 0; ;
                float xPoint = width / 2.0f;
                float yPoint = height / 2.0f;
                float radius = height / 2.0f;
                var myPaint = new global::Android.Graphics.Paint();
                myPaint.SetStyle(global::Android.Graphics.Paint.Style.Fill);
                myPaint.Color = Theme.PlayButtonColor.ToAndroidColor();
                canvas.DrawCircle(xPoint, yPoint, radius, myPaint);

                //draw triangle
                global::Android.Graphics.Path path = new global::Android.Graphics.Path();
                path.MoveTo(wid + height * 11 / 32, height * 5 / 16);
                path.LineTo(wid + height * 23 / 32, height / 2);
                path.LineTo(wid + height * 11 / 32, height * 11 / 16);
                myPaint.Color = System.Drawing.Color.White.ToAndroidColor();
                canvas.DrawPath(path, myPaint);
            }
        }
    }
}
