/*
 * Replaces the renderer for every Xamarin.Forms Entry with the same styling as the editor
 * renderer: a transparent background, a plain-text raw input type and white hint text.
 */
using Xamarin.Forms;

using CustomRenderer.Android;

using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(Xamarin.Forms.Entry), typeof(CustomEntryRenderer))]
namespace CustomRenderer.Android
{
    public class CustomEntryRenderer : EntryRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Entry> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                var gd = new global::Android.Graphics.Drawables.GradientDrawable();
                gd.SetColor((int)global::Android.Graphics.Color.Transparent);

                // The current background is cleared first, then replaced by the transparent
                // drawable.
                Control.SetBackground(null);
                Control.SetBackgroundDrawable(gd);

                Control.SetRawInputType(global::Android.Text.InputTypes.ClassText);
                Control.SetHintTextColor(global::Android.Content.Res.ColorStateList.ValueOf(global::Android.Graphics.Color.White));
            }
        }
    }

}
