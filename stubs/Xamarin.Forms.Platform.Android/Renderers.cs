// Stand-in for Xamarin.Forms.Platform.Android (headless): renderer base classes. SetElement hands a Forms element to the renderer, which makes its native control and follows the element's property changes.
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

	public abstract class ViewRenderer<TView, TNativeView> : global::Android.Views.View where TView : View where TNativeView : global::Android.Views.View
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
				oldElement.PropertyChanged -= OnElementPropertyChanged;
			Element = element;
			if (element != null)
				element.PropertyChanged += OnElementPropertyChanged;
			OnElementChanged(new ElementChangedEventArgs<TView>(oldElement, element));
		}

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
