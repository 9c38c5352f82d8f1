/*
 * Lays a dark iOS blur view over the native image of a BlurredImage each time its width or height
 * changes. The renderer subscribes to the Forms element's property changes. On every size change
 * it swaps the one blur view it holds for a new one sized to the element's bounds.
 */
using System.ComponentModel;
using J5.Views.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using UIKit;
using CoreGraphics;

[assembly: ExportRenderer(typeof(BlurredImage), typeof(J5.iOS.CustomRenderers.BlurredImageViewRenderer))]

namespace J5.iOS.CustomRenderers
{
	public class BlurredImageViewRenderer : ImageRenderer
	{
		/// <summary>
		/// The single blur overlay now on the control; null until the first size change.
		/// </summary>
		private UIVisualEffectView blurr;

		protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
		{
			base.OnElementChanged(e);

			if (e.NewElement != null)
			{
				e.NewElement.PropertyChanged += NewElementOnPropertyChanged;
			}

			if (e.OldElement != null)
			{
				// Unsubscribing stops this renderer from reacting to an element it no longer
				// renders.
				e.OldElement.PropertyChanged -= NewElementOnPropertyChanged;
			}
		}

		private void NewElementOnPropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
		{
			if (eventArgs.PropertyName == "Width" || eventArgs.PropertyName == "Height")
			{
				var blurredImage = sender as BlurredImage;

				// Removing the previous overlay first keeps repeated resizes from stacking several
				// blur views on the control.
				blurr?.RemoveFromSuperview();
				blurr = new UIVisualEffectView(UIBlurEffect.FromStyle(UIBlurEffectStyle.Dark));
				blurr.Frame = new CGRect(blurredImage.Bounds.X, blurredImage.Bounds.Y, blurredImage.Bounds.Width,
					blurredImage.Bounds.Height);

				this.Control.AddSubview(blurr);
			}
		}
	}
}
