// Stand-in for Xamarin.Forms.Platform.Android (headless): renderer base classes. SetElement hands a Forms element to the renderer, which makes its native control, lays its view out at the element's bounds and follows the element's property changes.
using System;
using System.ComponentModel;
using Android.Content;
using Android.Widget;

namespace Xamarin.Forms.Platform.Android
{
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

	public interface IVisualElementRenderer
	{
		void SetElement(VisualElement element);
	}

	public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.View, IVisualElementRenderer where TView : View where TNativeView : global::Android.Views.View
	{
		protected ViewRenderer(Context context) : base(context)
		{
		}

		[Obsolete("use the constructor that takes a Context")]
		protected ViewRenderer() : base(Forms.Context)
		{
		}

		public TView Element { get; private set; }

		public TNativeView Control { get; private set; }

		protected bool AutoPackage { get; set; } = true;

		public void SetElement(TView element)
		{
			var oldElement = Element;
			if (oldElement != null)
				oldElement.PropertyChanged -= ElementPropertyChanged;
			Element = element;
			if (element != null)
			{
				element.PropertyChanged += ElementPropertyChanged;
				UpdateLayout();
			}
			OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, element));
		}

		/// <summary>
		/// Unlike Xamarin.Forms, which throws ArgumentException when the element is not a TView
		/// (null included), this stub casts. A wrong type throws InvalidCastException here, and
		/// null passes through, detaching the old element without making a control.
		/// </summary>
		void IVisualElementRenderer.SetElement(VisualElement element) => SetElement((TView)element);

		// The native view is laid out at the element's bounds (one pixel a unit) before the renderer hears of the change.
		void ElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == VisualElement.XProperty.PropertyName || e.PropertyName == VisualElement.YProperty.PropertyName
				|| e.PropertyName == VisualElement.WidthProperty.PropertyName || e.PropertyName == VisualElement.HeightProperty.PropertyName)
				UpdateLayout();
			OnElementPropertyChanged(sender, e);
		}

		void UpdateLayout() => Layout((int)Element.X, (int)Element.Y, (int)(Element.X + Math.Max(0, Element.Width)), (int)(Element.Y + Math.Max(0, Element.Height)));

		protected virtual void OnElementChanged(ElementChangedEventArgs<TView> e)
		{
			if (Control == null && e.NewElement != null)
				Control = CreateNativeControl();
		}

		protected virtual void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		protected virtual TNativeView CreateNativeControl() => null;
	}

	public class ViewRenderer : ViewRenderer<View, global::Android.Views.View>
	{
		public ViewRenderer(Context context) : base(context)
		{
		}
	}

	public class ButtonRenderer : ViewRenderer<Button, global::Android.Widget.Button>
	{
		public ButtonRenderer(Context context) : base(context)
		{
		}

		protected override global::Android.Widget.Button CreateNativeControl() => new global::Android.Widget.Button(Context);
	}

	public class EntryRenderer : ViewRenderer<Entry, EditText>
	{
		[Obsolete("use the constructor that takes a Context")]
		public EntryRenderer()
		{
		}

		protected override EditText CreateNativeControl() => new EditText(Context);
	}

	public class EditorRenderer : ViewRenderer<Editor, EditText>
	{
		[Obsolete("use the constructor that takes a Context")]
		public EditorRenderer()
		{
		}

		protected override EditText CreateNativeControl() => new EditText(Context);
	}
}
