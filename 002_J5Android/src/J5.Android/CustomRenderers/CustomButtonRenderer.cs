/*
 * Renderer for CustomButton that turns off the native click sound and fits the font size to the
 * button's usable area whenever a size, text or font property changes. OnElementChanged caches the
 * native control and moves the PropertyChanged subscription from the old element to the new one.
 * The handler waits until both dimensions are known, then asks MaxFontSize.ForSize for a size that
 * fits the text. It writes that size back to the element and sets the top padding from
 * VerticalOffset. The cached control field is shared by both methods, so the handler does nothing
 * until OnElementChanged has run.
 */
using System;
using System.ComponentModel;
using J5.Views.CustomControls;
using J5.Droid.CustomRenderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Android.OS;
using Android.Widget;
using GradientDrawable = Android.Graphics.Drawables.GradientDrawable;
using AndroidColor = Android.Graphics.Color;

[assembly: ExportRenderer(typeof(CustomButton), typeof(J5.Android.CustomRenderers.CustomButtonRenderer))]
namespace J5.Android.CustomRenderers
{
    class CustomButtonRenderer : ButtonRenderer
    {
        /// <summary>
        /// Native button cached by OnElementChanged; the handler checks it for null before going
        /// further.
        /// </summary>
        global::Android.Widget.Button buttonControl;

        public CustomButtonRenderer(global::Android.Content.Context context) : base(context)
        {
            AutoPackage = false;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Xamarin.Forms.Button> e)
        {
            base.OnElementChanged(e);

            buttonControl = Control;

            // The click sound is disabled on the native widget, not on the Forms element.
            buttonControl.SoundEffectsEnabled = false;
            if (e.NewElement != null)
            {
                // Subscribing on the new element and unsubscribing from the old one keeps a reused
                // renderer from resizing a button it no longer shows.
                e.NewElement.PropertyChanged += NewElementOnPropertyChanged;
            }
            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= NewElementOnPropertyChanged;
            }
        }

        private void NewElementOnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            try
            {
                // Only names that can change how the text fits are handled; any other property
                // change is ignored.
                if (
                            eventArgs.PropertyName == "Height"
                            || eventArgs.PropertyName == "FontFamily"
                            || eventArgs.PropertyName == "Font"
                            || eventArgs.PropertyName == "Width"
                            || eventArgs.PropertyName == "Text"
                            || eventArgs.PropertyName == "FontSize"
                            || eventArgs.PropertyName == "Renderer"
                            )
                {
                    var customButton = sender as CustomButton;

                    if (customButton != null)
                    {
                        if (buttonControl != null)
                        {
                            // Width and Height stay at -1 in Xamarin.Forms until layout assigns
                            // them, so no fitting happens before the first layout pass.
                            if (customButton.Width > -1
                                && customButton.Height > -1)
                            {
                                // All-caps is turned off so the native widget shows the text
                                // exactly as given to the fitting call.
                                buttonControl.SetAllCaps(false);

                                var verticalOffsetPercent = MaxFontSize.GetVerticalOffsetPercentForFont(customButton.FontFamily);
                                
                                var fontInfo = new FontSizeData(0,0,0);

                                if (!String.IsNullOrEmpty(customButton.Text))
                                {
                                    System.Console.WriteLine(customButton.Text);
                                    // FontFamily is one of the watched names, so assigning a
                                    // default here raises PropertyChanged and runs this handler
                                    // again, nested.
                                    if (customButton.FontFamily == null)
                                    {
                                        customButton.FontFamily = "SFUIText-Light.ttf#SF UI Text";
                                    }

                                    double buttonWidth = customButton.Width;
                                    // MaxHeightOverride picks the height to fit into: zero or less
                                    // uses Height, 1000, 2000 and 3000 scale Height by 0.85, 0.7
                                    // and 0.6, and any other value is used as an absolute height.
                                    // For example, Height 60 with 2000 gives 42, while an override
                                    // of 30 gives 30 whatever Height is.
                                    double buttonHeight = customButton.MaxHeightOverride <= 0 ? customButton.Height : customButton.MaxHeightOverride == 1000 ? customButton.Height * 0.85 : customButton.MaxHeightOverride == 2000 ? customButton.Height * 0.7 : customButton.MaxHeightOverride == 3000 ? customButton.Height * 0.6 : customButton.MaxHeightOverride;
                                    // Only fontSize is read from the returned FontSizeData;
                                    // assigning it to FontSize, itself a watched name, can run
                                    // this handler again.
                                    fontInfo = MaxFontSize.ForSize(Context, buttonWidth, buttonHeight, customButton.FontFamily, customButton.Text, 0.8);
                                    customButton.FontSize = fontInfo.fontSize;
                                    var topPadding = 0.0;
                                    topPadding += customButton.VerticalOffset;
                                    System.Console.WriteLine($"text: {customButton.Text}  font: {customButton.FontFamily}  topPadding: {topPadding}  buttonHeight: {customButton.Height}  useHeight: {buttonHeight}  fontSize: {fontInfo.fontSize}");
                                    // Only the top padding is replaced, taken from VerticalOffset;
                                    // the left, right and bottom values are kept.
                                    customButton.Padding = new Thickness(customButton.Padding.Left, topPadding, customButton.Padding.Right, customButton.Padding.Bottom);
                                }

                            }
                        }

                    }
                }
            }
            catch (ObjectDisposedException)
            {
                //goes away, just let it go
            }
        }


    }
}
