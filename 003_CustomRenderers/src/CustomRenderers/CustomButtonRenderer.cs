using System.Linq;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CoreGraphics;
using J5.Helpers;
using J5.Views.CustomControls;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;

[assembly: ExportRenderer(typeof(CustomButton), typeof(J5.iOS.CustomRenderers.CustomButtonRenderer))]

namespace J5.iOS.CustomRenderers
{
    /// <summary>
    /// Hides the native button title and draws the text as a Forms label, or a FuriganaLabel,
    /// converted into a native subview of the button.
    /// </summary>
    public class CustomButtonRenderer : ButtonRenderer
    {
        private double setWidth = 0.0;
        private double setHeight = 0.0;

        protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement != null)
            {
                e.NewElement.PropertyChanged += NewElementOnPropertyChanged;
            }

            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= NewElementOnPropertyChanged;
            }
        }


        /// <summary>
        /// Returns a fraction of the button height used to push plain text down. For example,
        /// TimesNewRomanPSMT on a 50pt high button gives a 1.5pt offset.
        /// </summary>
        private double FontSpecificVerticalOffsetPercent(string fontFamily)
        {
            //This moves the little tail of the text down instead of leaving it near the top of the button
            //Change this if you want to have the text alignment similar for different fonts offset is 0.0-~0.2
            switch (fontFamily)
            {
                case "TimesNewRomanPSMT":
                    return 0.03;
                case "DFKyoKaSho-W4":
                    return 0.0;
                default:
                    return 0.0;
            }
        }

        private void NewElementOnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.PropertyName == "Height" || eventArgs.PropertyName == "Width" ||
                eventArgs.PropertyName == "Text" || eventArgs.PropertyName == "FontType" || eventArgs.PropertyName == "Renderer" || eventArgs.PropertyName == "FontFamily")
            {
                CustomButton button = sender as CustomButton;

                if (button != null && Control != null)
                {
                    //Only set the width and HEIGHT once - if i take out the underneath check
                    // then I see the multiple labels getting set - might be able 
                    //to take that out with a new build at somepoint
                    if (setHeight == 0.0 && button.Height > 0.0)
                    {
                        setHeight = button.Height;
                    }

                    if (setWidth == 0.0 && button.Width > 0.0)
                    {
                        setWidth = button.Width;
                    }

                    if (setHeight == 0.0 || setWidth == 0.0)
                    {
                        // Returning here also skips SetNeedsDisplay below, so nothing is drawn
                        // until both sizes are known.
                        return;
                    }

                    // The width box below uses MaxWidthOverride. 0 or less gives 99% of the width,
                    // and 1000, 2000 and 3000 give 90%, 80% and 70%. Any other value is taken as
                    // an absolute width, so a 200pt button with 2000 gets 160.
                    CGRect availableRect = new CGRect(0, 0, button.Width, button.Height);

                    // This wipes out the crappy Title on the button so that it does not draw one
                    Control.SetTitle("", UIControlState.Normal);

                    // Next we clear out an txt objects that were drawn for the previous button so that 
                    // we don't end up drawing text on top of old text when you jump from one exercise to the next
                    Control.Subviews.ToList().ForEach(o => o.RemoveFromSuperview());

                    ////////////Stuff that I got from Xamarin for dealing with iOS fonts////////////////////

                    var fontFamily = button.FontFamily == null
                        ? "TimesNewRomanPSMT"
                        : button.FontFamily;

                    //This moves the text down off of the top of the button for certain languages like Japanese and Korean
                    var offsetFromCenter = FontSpecificVerticalOffsetPercent(fontFamily) * availableRect.Height;
                    ////////////////////////////////////////////////////////////////////////////////////
                    var wPadding = button.MaxWidthOverride <= 0.0
                        ? availableRect.Width * .99
                        : button.MaxWidthOverride == 1000
                            ? availableRect.Width * .9
                            : button.MaxWidthOverride == 2000
                                ? availableRect.Width * .8
                                : button.MaxWidthOverride == 3000 ? availableRect.Width * .7 : button.MaxWidthOverride;

                    // MaxHeightOverride of 0 or less gives 70% of the height, 1000 gives 99%, and
                    // any other value is used as an absolute height.
                    var hPadding = button.MaxHeightOverride <= 0.0
                        ? availableRect.Height * .7
                        : button.MaxHeightOverride == 1000 ? availableRect.Height * .99 : button.MaxHeightOverride;

                    if (button.Text != null)
                    {
                        // Text containing "[" is laid out by FuriganaLabel. All other text goes
                        // through a plain label sized by MaxFontSize.
                        if (button.Text.Contains("["))
                        {
                            FuriganaLabel furiganaLabel = new FuriganaLabel
                            {
                                LabelText = button.Text,
                                WidthRequest = availableRect.Width,
                                KanjiFontName = button.FontFamily,
                                KanjiColor = Color.White,
                                FuriganaColor = Color.FromHex("8692A2"),
                                InputTransparent = true,
                            };

                            if (button != null && button.Text != null)
                            {
                                // Centers the padding box inside the button. For example, width
                                // 200 with wPadding 160 gives x = 20.
                                var xVal = (availableRect.Width - wPadding) / 2;
                                var yVal = (availableRect.Height - hPadding) / 2;
                                var convertedFuriganaLabel =
                                    ConvertFormsToNative(furiganaLabel,
                                        new CGRect(xVal, yVal, wPadding, hPadding));
                                Control.AddSubview(convertedFuriganaLabel);
                            }
                        }
                        else if (button != null && button.Text != null)
                        {
                            Label label = new Label();

                            // The font size starts from hPadding and shrinks until the text fits
                            // within wPadding.
                            var maxSize = MaxFontSize.ForSize(wPadding, hPadding, fontFamily, button.Text);

                            // The cast drops the fraction, so a fit of 23.7 becomes size 23.
                            label.FormattedText = FormattedStringHelper.GetFormattedString(button.Text, button.FontFamily, (int)maxSize,
                                button.TextColor);

                            label.HorizontalTextAlignment = TextAlignment.Center;
                            label.VerticalTextAlignment = TextAlignment.Center;

                            label.InputTransparent = true;

                            // The plain label covers the whole button, moved down by
                            // offsetFromCenter. Centering comes from its text alignment, not from
                            // the padding box.
                            var convertedLabel = ConvertFormsToNative(label, new CGRect(0, offsetFromCenter, availableRect.Width, availableRect.Height));
                            Control.AddSubview(convertedLabel);
                        }
                    }
                }

                SetNeedsDisplay();
            }
        }

        /// <summary>
        /// Builds a native view for a Forms view that has no parent. The caller must add the
        /// returned view to a superview.
        /// </summary>
        public static UIView ConvertFormsToNative(Xamarin.Forms.View view, CGRect size)
        {
            var renderer = Platform.CreateRenderer(view);
            renderer.NativeView.Frame = size;

            // The frame stays fixed when the button resizes. The next matching property change
            // rebuilds the subviews instead.
            renderer.NativeView.AutoresizingMask = UIViewAutoresizing.None;
            renderer.NativeView.ContentMode = UIViewContentMode.TopLeft;

            // The element has no parent layout, so it is laid out here at the same rectangle as
            // the native frame.
            renderer.Element.Layout(size.ToRectangle());

            var nativeView = renderer.NativeView;

            nativeView.SetNeedsLayout();

            return nativeView;
        }
    }
}
