// Stand-in for Xamarin.Forms (headless): controls (Label, Button, ImageButton, Entry, Editor, CheckBox, Slider, BoxView, Image) and formatted text.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Input;

namespace Xamarin.Forms
{
	/// <summary>Rough text metrics for the headless measure pass: CJK characters a full em wide, others about half.</summary>
	internal static class TextMetrics
	{
		public static Size Measure(string text, double size, double widthConstraint, bool wrap)
		{
			if (string.IsNullOrEmpty(text))
				return new Size(0, size * 1.2);
			var lines = text.Split('\n');
			var widths = lines.Select(l => l.Sum(c => c > 0x2E80 ? size : size * 0.55)).ToList();
			var width = widths.Max();
			var count = wrap && width > widthConstraint && widthConstraint > 0 ? widths.Sum(w => Math.Max(1, Math.Ceiling(w / widthConstraint))) : lines.Length;
			return new Size(Math.Min(width, widthConstraint), count * size * 1.2);
		}
	}

	[ContentProperty(nameof(Text))]
	public partial class Label : View
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Label), null,
			propertyChanged: (b, o, n) => ((Label)b).TextChanged(n != null));
		public static readonly BindableProperty FormattedTextProperty = BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(Label), null,
			propertyChanged: (b, o, n) => { ((Element)b).Swap((Element)o, (Element)n); if (n != null) ((Label)b).Text = null; });
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Label), Color.Default);
		public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Label), Device.GetNamedSize(NamedSize.Default, typeof(Label)), propertyChanged: Invalidate);
		public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(Label), null);
		public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Label), FontAttributes.None);
		public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(Label), TextAlignment.Start);
		public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(Label), TextAlignment.Start);
		public static readonly BindableProperty LineBreakModeProperty = BindableProperty.Create(nameof(LineBreakMode), typeof(LineBreakMode), typeof(Label), LineBreakMode.WordWrap, propertyChanged: Invalidate);

		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
		public FormattedString FormattedText { get => (FormattedString)GetValue(FormattedTextProperty); set => SetValue(FormattedTextProperty, value); }
		public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
		public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
		public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
		public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
		public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
		public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
		public LineBreakMode LineBreakMode { get => (LineBreakMode)GetValue(LineBreakModeProperty); set => SetValue(LineBreakModeProperty, value); }

		void TextChanged(bool hasText)
		{
			if (hasText && FormattedText != null)
				FormattedText = null;
			InvalidateLayout();
		}

		internal override IEnumerable<Element> LogicalChildren => FormattedText == null ? base.LogicalChildren : new Element[] { FormattedText };

		/// <summary>
		/// Xamarin.Forms measures a label with the platform font. Here TextMetrics estimates it,
		/// and FontFamily and FontAttributes change nothing. For example, "Hello" at FontSize 14 is
		/// 5 × 7.7 = 38.5 wide and 14 × 1.2 = 16.8 high. With wrapping and a width constraint of
		/// 20, it counts ceil(38.5 / 20) = 2 lines, giving 20 wide by 33.6 high.
		/// </summary>
		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
			=> TextMetrics.Measure(FormattedText?.ToString() ?? Text, FontSize, widthConstraint, LineBreakMode == LineBreakMode.WordWrap || LineBreakMode == LineBreakMode.CharacterWrap);
	}

	[ContentProperty(nameof(Spans))]
	public partial class FormattedString : Element
	{
		public FormattedString()
		{
			var spans = new ObservableCollection<Span>();
			spans.CollectionChanged += (s, e) =>
			{
				foreach (Span span in e.OldItems ?? new Span[0])
					Release(span);
				foreach (Span span in e.NewItems ?? new Span[0])
					Adopt(span);
				(Parent as VisualElement)?.InvalidateLayout();
			};
			Spans = spans;
		}

		public IList<Span> Spans { get; }
		internal override IEnumerable<Element> LogicalChildren => Spans.ToList();
		public override string ToString() => string.Concat(Spans.Select(s => s.Text));
		public static implicit operator FormattedString(string text) => new FormattedString { Spans = { new Span { Text = text } } };
	}

	[ContentProperty(nameof(Text))]
	public partial class Span : Element
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Span), "");
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Span), Color.Default);
		public static readonly BindableProperty ForegroundColorProperty = TextColorProperty;
		public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Span), Device.GetNamedSize(NamedSize.Default, typeof(Span)));
		public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(Span), null);
		public static readonly BindableProperty FontAttributesProperty = BindableProperty.Create(nameof(FontAttributes), typeof(FontAttributes), typeof(Span), FontAttributes.None);

		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
		public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
		[Obsolete("Foreground is obsolete as of version 3.1.0. Please use the TextColor property instead.")]
		public Color ForegroundColor { get => TextColor; set => TextColor = value; }
		public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
		public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
		public FontAttributes FontAttributes { get => (FontAttributes)GetValue(FontAttributesProperty); set => SetValue(FontAttributesProperty, value); }
	}

	public partial class Button : View
	{
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(Button), null, propertyChanged: Invalidate);
		public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(Button), null);
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(Button), Color.Default);
		public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(Button), Device.GetNamedSize(NamedSize.Default, typeof(Button)), propertyChanged: Invalidate);
		public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(Button), null);
		public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(Button), -1);
		public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(Button), Color.Default);
		public static readonly BindableProperty BorderWidthProperty = BindableProperty.Create(nameof(BorderWidth), typeof(double), typeof(Button), -1d);
		public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(Button), default(Thickness), propertyChanged: Invalidate);

		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
		public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
		public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
		public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
		public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
		public int CornerRadius { get => (int)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
		public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }
		public double BorderWidth { get => (double)GetValue(BorderWidthProperty); set => SetValue(BorderWidthProperty, value); }
		public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

		public event EventHandler Clicked;
		public event EventHandler Pressed;
		public event EventHandler Released;

		/// <summary>A touch: runs the command (when it can execute) and raises Clicked, as the platform button does.</summary>
		public void SendClicked()
		{
			if (!IsEnabled)
				return;
			// Xamarin.Forms disables the button while CanExecute is false, so neither the command
			// nor Clicked runs. Here such a command is only skipped, and Clicked still fires. The
			// command gets null as its parameter.
			if (Command?.CanExecute(null) == true)
				Command.Execute(null);
			Clicked?.Invoke(this, EventArgs.Empty);
		}

		public void SendPressed()
		{
			if (IsEnabled)
				Pressed?.Invoke(this, EventArgs.Empty);
		}

		public void SendReleased()
		{
			if (IsEnabled)
				Released?.Invoke(this, EventArgs.Empty);
		}

		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
		{
			var text = TextMetrics.Measure(Text, FontSize, double.PositiveInfinity, false);
			// Unlike the native measure in Xamarin.Forms, this is fixed arithmetic on one
			// unwrapped line. For "OK" at FontSize 14 with no padding, the width is 2 × 7.7 + 16 =
			// 31.4, capped by the constraint. The height is max(44, 16.8 + 12) = 44.
			return new Size(Math.Min(widthConstraint, text.Width + Padding.HorizontalThickness + 16), Math.Max(44, text.Height + Padding.VerticalThickness + 12));
		}
	}

	public partial class ImageButton : View
	{
		public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(ImageButton), null);
		public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(ImageButton), null);
		public static readonly BindableProperty PaddingProperty = BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(ImageButton), default(Thickness), propertyChanged: Invalidate);

		public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
		public ICommand Command { get => (ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
		public Thickness Padding { get => (Thickness)GetValue(PaddingProperty); set => SetValue(PaddingProperty, value); }

		public event EventHandler Clicked;

		public void SendClicked()
		{
			if (!IsEnabled)
				return;
			// As with Button, a command that cannot execute is only skipped here, and Clicked
			// still fires. Xamarin.Forms disables the control in that case.
			if (Command?.CanExecute(null) == true)
				Command.Execute(null);
			Clicked?.Invoke(this, EventArgs.Empty);
		}
	}

	public abstract partial class InputView : View
	{
		/// <summary>
		/// TextChanged is raised here without the old and new text. Xamarin.Forms passes both in
		/// TextChangedEventArgs.
		/// </summary>
		public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(InputView), null, BindingMode.TwoWay,
			propertyChanged: (b, o, n) => ((InputView)b).TextChanged?.Invoke(b, new TextChangedEventArgs()));
		public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(InputView), Color.Default);
		public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(InputView), Keyboard.Default);
		public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(InputView), Device.GetNamedSize(NamedSize.Default, typeof(InputView)));
		public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(InputView), null);

		public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
		public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
		public Keyboard Keyboard { get => (Keyboard)GetValue(KeyboardProperty); set => SetValue(KeyboardProperty, value); }
		public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
		public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }

		public event EventHandler<TextChangedEventArgs> TextChanged;
		public event EventHandler Completed;

		/// <summary>The return key.</summary>
		public virtual void SendCompleted()
		{
			if (IsEnabled)
				Completed?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>
		/// This ignores the text, unlike a native measure. The view is 200 wide when unconstrained,
		/// otherwise the constraint. Its height is max(40, FontSize × 1.2 + 16); at FontSize 14
		/// that is 32.8, so 40.
		/// </summary>
		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
			=> new Size(double.IsInfinity(widthConstraint) ? 200 : widthConstraint, Math.Max(40, FontSize * 1.2 + 16));
	}

	public partial class Entry : InputView
	{
		public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(Entry), TextAlignment.Start);
		public static readonly BindableProperty VerticalTextAlignmentProperty = BindableProperty.Create(nameof(VerticalTextAlignment), typeof(TextAlignment), typeof(Entry), TextAlignment.Center);
		public static readonly BindableProperty ReturnCommandProperty = BindableProperty.Create(nameof(ReturnCommand), typeof(ICommand), typeof(Entry), null);

		public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
		public TextAlignment VerticalTextAlignment { get => (TextAlignment)GetValue(VerticalTextAlignmentProperty); set => SetValue(VerticalTextAlignmentProperty, value); }
		public ICommand ReturnCommand { get => (ICommand)GetValue(ReturnCommandProperty); set => SetValue(ReturnCommandProperty, value); }

		public override void SendCompleted()
		{
			if (!IsEnabled)
				return;
			base.SendCompleted();
			if (ReturnCommand?.CanExecute(null) == true)
				ReturnCommand.Execute(null);
		}
	}

	public partial class Editor : InputView
	{
		internal override Size MeasureContent(double widthConstraint, double heightConstraint)
		{
			var w = double.IsInfinity(widthConstraint) ? 200 : widthConstraint;
			return new Size(w, Math.Max(40, TextMetrics.Measure(Text, FontSize, w, true).Height + 16));
		}
	}

	public partial class CheckBox : View
	{
		public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(CheckBox), false, BindingMode.TwoWay);
		public bool IsChecked { get => (bool)GetValue(IsCheckedProperty); set => SetValue(IsCheckedProperty, value); }
		internal override Size MeasureContent(double widthConstraint, double heightConstraint) => new Size(30, 30);
	}

	public partial class Slider : View
	{
		public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(Slider), 1d);
		/// <summary>
		/// The property itself coerces nothing, and only the Value setter clamps. SetValue on this
		/// property, a binding, or a later smaller Maximum can leave Value outside 0..Maximum.
		/// Xamarin.Forms coerces Value within the bindable property.
		/// </summary>
		public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double), typeof(Slider), 0d, BindingMode.TwoWay);

		public double Maximum { get => (double)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }

		/// <summary>Kept between Xamarin.Forms' default Minimum (0) and Maximum, as the slider coerces it.</summary>
		public double Value { get => (double)GetValue(ValueProperty); set => SetValue(ValueProperty, Math.Min(Maximum, Math.Max(0, value))); }
	}

	public partial class BoxView : View
	{
		public static readonly BindableProperty ColorProperty = BindableProperty.Create(nameof(Color), typeof(Color), typeof(BoxView), Color.Default);
		public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(CornerRadius), typeof(BoxView), default(CornerRadius));
		public Color Color { get => (Color)GetValue(ColorProperty); set => SetValue(ColorProperty, value); }
		public CornerRadius CornerRadius { get => (CornerRadius)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }
	}

	public partial class Image : View
	{
		public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(ImageSource), typeof(Image), null);
		public ImageSource Source { get => (ImageSource)GetValue(SourceProperty); set => SetValue(SourceProperty, value); }
	}
}
