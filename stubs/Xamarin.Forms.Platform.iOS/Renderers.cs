// Stand-in for Xamarin.Forms.Platform.iOS (headless): renderer base classes that pair a Forms element with its native UIKit view, keep the view's frame at the element's bounds and pass on its changes.
using System;
using System.ComponentModel;
using UIKit;

namespace Xamarin.Forms.Platform.iOS
{
	public interface IVisualElementRenderer
	{
		VisualElement Element { get; }
		UIView NativeView { get; }
		void SetElement(VisualElement element);
	}

	public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
	{
		public ElementChangedEventArgs(TElement oldElement, TElement newElement)
		{
			OldElement = oldElement;
			NewElement = newElement;
		}

		public TElement OldElement { get; }
		public TElement NewElement { get; }
	}

	public class VisualElementRenderer<TElement> : UIView, IVisualElementRenderer where TElement : VisualElement
	{
		public TElement Element { get; private set; }
		VisualElement IVisualElementRenderer.Element => Element;
		public UIView NativeView => this;

		public void SetElement(VisualElement element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= ElementPropertyChanged;
			Element = (TElement)element;
			if (element != null)
			{
				element.PropertyChanged += ElementPropertyChanged;
				UpdateFrame();
			}
			OnElementChanged(new ElementChangedEventArgs<TElement>(oldElement, Element));
		}

		// The native view follows the element's bounds (relative to its parent) before the renderer hears of the change.
		void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == VisualElement.XProperty.PropertyName || e.PropertyName == VisualElement.YProperty.PropertyName
				|| e.PropertyName == VisualElement.WidthProperty.PropertyName || e.PropertyName == VisualElement.HeightProperty.PropertyName)
				UpdateFrame();
			OnElementPropertyChanged(sender, e);
		}

		void UpdateFrame() => Frame = new CoreGraphics.CGRect(Element.X, Element.Y, Math.Max(0, Element.Width), Math.Max(0, Element.Height));

		protected virtual void OnElementChanged(ElementChangedEventArgs<TElement> e)
		{
		}

		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}
	}

	public class ViewRenderer<TView, TNativeView> : VisualElementRenderer<TView> where TView : View where TNativeView : UIView
	{
		public TNativeView Control { get; private set; }

		/// <summary>
		/// In Xamarin.Forms this also applies the element's background colour and enabled state;
		/// this stub only stores and adds the control.
		/// </summary>
		protected void SetNativeControl(TNativeView uiview)
		{
			Control = uiview;
			AddSubview(uiview);
		}
	}

	public class ViewRenderer : ViewRenderer<View, UIView>
	{
	}

	public class ButtonRenderer : ViewRenderer<Button, UIButton>
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Button> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement == null)
				return;
			if (Control == null)
				SetNativeControl(new UIButton());
			Control.SetTitle(e.NewElement.Text, UIControlState.Normal);
		}

		protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			base.OnElementPropertyChanged(sender, e);
			// Only Text reaches the UIButton here, while Xamarin.Forms also carries over colours
			// and font.
			if (e.PropertyName == Button.TextProperty.PropertyName)
				Control.SetTitle(Element.Text, UIControlState.Normal);
		}
	}

	public class LabelRenderer : ViewRenderer<Label, UILabel>
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Label> e)
		{
			base.OnElementChanged(e);
			// Unlike Xamarin.Forms, this UILabel never gets the Label's text.
			if (e.NewElement != null && Control == null)
				SetNativeControl(new UILabel());
		}
	}

	public class ImageRenderer : ViewRenderer<Image, UIImageView>
	{
		protected override void OnElementChanged(ElementChangedEventArgs<Image> e)
		{
			base.OnElementChanged(e);
			// Unlike Xamarin.Forms, no image source is loaded into the UIImageView here.
			if (e.NewElement != null && Control == null)
				SetNativeControl(new UIImageView());
		}
	}

	public class ListViewRenderer : ViewRenderer<ListView, UITableView>
	{
		protected override void OnElementChanged(ElementChangedEventArgs<ListView> e)
		{
			base.OnElementChanged(e);
			if (e.NewElement != null && Control == null)
				SetNativeControl(new UITableView());
		}
	}
}
