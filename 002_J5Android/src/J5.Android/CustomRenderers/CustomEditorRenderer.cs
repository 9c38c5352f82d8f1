/*
 * Replaces the renderer for every Xamarin.Forms Editor: the native view gets a fully transparent
 * GradientDrawable instead of its default background, a plain-text raw input type and white hint
 * text.
 */
using Xamarin.Forms;
using CustomRenderer.Android;
using Xamarin.Forms.Platform.Android;
using EditorRenderer = Xamarin.Forms.Platform.Android.EditorRenderer;

[assembly: ExportRenderer(typeof(Xamarin.Forms.Editor), typeof(CustomEditorRenderer))]
namespace CustomRenderer.Android
{
    public class CustomEditorRenderer : EditorRenderer
    {
        protected override void OnElementChanged(ElementChangedEventArgs<Editor> e)
        {
            base.OnElementChanged(e);

            if (Control != null)
            {
                var gd = new global::Android.Graphics.Drawables.GradientDrawable();
                gd.SetColor((int)global::Android.Graphics.Color.Transparent);

                Control.SetBackgroundDrawable(gd);

                // SetRawInputType changes only the content type reported to the keyboard, leaving
                // the rest of the view's state as it was.
                Control.SetRawInputType(global::Android.Text.InputTypes.ClassText);
                Control.SetHintTextColor(global::Android.Content.Res.ColorStateList.ValueOf(global::Android.Graphics.Color.White));
            }
        }
    }
}
