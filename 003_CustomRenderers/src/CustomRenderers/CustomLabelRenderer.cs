using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CoreGraphics;
using CoreText;
using Foundation;
using J5.Helpers;
using J5.Model;
using J5.Views.CustomControls;
using UIKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Application = Xamarin.Forms.Application;
using FormattedString = Xamarin.Forms.FormattedString;
using TextAlignment = Xamarin.Forms.TextAlignment;
using View = Xamarin.Forms.View;

[assembly: ExportRenderer(typeof(CustomLabel), typeof(J5.iOS.CustomRenderers.CustomLabelRenderer))]

namespace J5.iOS.CustomRenderers
{
    /// <summary>
    /// Fits the font size of a CustomLabel to the label's own width and height.
    /// </summary>
    public class CustomLabelRenderer : LabelRenderer
    {
        private bool uiSet;

        protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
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

        private void NewElementOnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // && binds tighter than ||. Width and Height changes only count until the first
            // successful fit, while Text and FormattedText changes always refit.
            if (!uiSet && (eventArgs.PropertyName == "Width" || eventArgs.PropertyName == "Height") || (eventArgs.PropertyName == "Text" || eventArgs.PropertyName == "FormattedText"))
            {
                CustomLabel label = sender as CustomLabel;

                // A positive height is required because the font size is derived from it.
                if (label != null && label.Height > 0)
                {
                    // This stops the crappy default behavior of the label not being anchored in the middle vertically
                    label.VerticalTextAlignment = TextAlignment.Center;
                    // This allows us to take a good swag at the size of the label if we set it very large (max we think we'll ever need it)
                    label.FontSize = label.Height * 2; //2 can be ok for all controls except reading tasks where there is less width available...

                    //This takes strings and calculates how big the font can be
                    label.FontSize = MaxFontSize.ForLabel(label, label.FontWidthPercentage);


                    if (label.FormattedText != null)
                    {
                        // Spans keep their own size and family, so the computed values are copied
                        // in. Otherwise the formatted text would keep its old sizes.
                        label.FormattedText.Spans.ToList().ForEach(o =>
                        {
                            o.FontSize = label.FontSize;
                            o.FontFamily = label.FontFamily;
                        });
                    }

                    // Later Width and Height changes no longer trigger a refit.
                    uiSet = true;
                }
            }
        }
    }
}
