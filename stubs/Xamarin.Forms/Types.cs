// Stand-in for Xamarin.Forms (headless): value types, enums and event arguments.
using System;
using System.Globalization;

namespace Xamarin.Forms
{
	public partial struct Color : IEquatable<Color>
	{
		public double R { get; }
		public double G { get; }
		public double B { get; }
		public double A { get; }
		bool isDefault;

		public Color(double r, double g, double b, double a)
		{
			// Channels are clamped to 0..1 as in Xamarin.Forms but kept as doubles, whereas
			// Xamarin.Forms stores floats, so values read back or compared there can differ in the
			// last digits.
			R = Clamp(r); G = Clamp(g); B = Clamp(b); A = Clamp(a); isDefault = false;
		}
		static double Clamp(double v) => v < 0 ? 0 : v > 1 ? 1 : v;

		/// <summary>
		/// Every channel of Default reads 0 in this stub, whereas in Xamarin.Forms Default reports
		/// -1 for R, G, B and A.
		/// </summary>
		public static Color Default => new Color { isDefault = true };

		public static Color FromRgba(int r, int g, int b, int a) => new Color(r / 255.0, g / 255.0, b / 255.0, a / 255.0);
		public static Color FromRgb(double r, double g, double b) => new Color(r, g, b, 1);
		public static Color FromRgb(int r, int g, int b) => FromRgba(r, g, b, 255);
		static Color FromUint(uint argb) => FromRgba((int)(argb >> 16 & 0xff), (int)(argb >> 8 & 0xff), (int)(argb & 0xff), (int)(argb >> 24));

		public static Color FromHex(string hex)
		{
			// Xamarin.Forms gives Default for text shorter than three hex digits. Here whatever
			// remains is parsed, so an empty string throws FormatException and one or two digits
			// give a colour with alpha 0.
			hex = hex.Trim().TrimStart('#');
			if (hex.Length == 3 || hex.Length == 4)
			{
				var expanded = "";
				foreach (var c in hex)
					expanded += new string(c, 2);
				hex = expanded;
			}
			var v = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
			return hex.Length == 6 ? FromUint(0xff000000 | v) : FromUint(v);
		}

		public static implicit operator System.Drawing.Color(Color color) => color.isDefault ? System.Drawing.Color.Empty
			: System.Drawing.Color.FromArgb((int)Math.Round(color.A * 255), (int)Math.Round(color.R * 255), (int)Math.Round(color.G * 255), (int)Math.Round(color.B * 255));
		public static implicit operator Color(System.Drawing.Color color) => color.IsEmpty ? Default : FromRgba(color.R, color.G, color.B, color.A);

		public bool Equals(Color other) => isDefault == other.isDefault && R == other.R && G == other.G && B == other.B && A == other.A;
		public override bool Equals(object obj) => obj is Color c && Equals(c);
		public override int GetHashCode() => HashCode.Combine(R, G, B, A, isDefault);
		public static bool operator ==(Color a, Color b) => a.Equals(b);
		public static bool operator !=(Color a, Color b) => !a.Equals(b);
		/// <summary>
		/// Gives #AARRGGBB, so Red prints #FFFF0000. Xamarin.Forms' Color.ToString lists the A, R,
		/// G, B, hue, saturation and luminosity values instead.
		/// </summary>
		public override string ToString() => isDefault ? "Default" : $"#{(int)Math.Round(A * 255):X2}{(int)Math.Round(R * 255):X2}{(int)Math.Round(G * 255):X2}{(int)Math.Round(B * 255):X2}";

		public static readonly Color Transparent = FromRgba(255, 255, 255, 0);
		public static readonly Color White = FromRgb(255, 255, 255);
		public static readonly Color Black = FromRgb(0, 0, 0);
		public static readonly Color Gray = FromRgb(128, 128, 128);
		public static readonly Color DarkGray = FromRgb(169, 169, 169);
		public static readonly Color LightGray = FromRgb(211, 211, 211);
		public static readonly Color LightSlateGray = FromRgb(119, 136, 153);
		public static readonly Color GhostWhite = FromRgb(248, 248, 255);
		public static readonly Color Lavender = FromRgb(230, 230, 250);
		public static readonly Color Orange = FromRgb(255, 165, 0);
		public static readonly Color Red = FromRgb(255, 0, 0);
		public static readonly Color Green = FromRgb(0, 128, 0);
		public static readonly Color Blue = FromRgb(0, 0, 255);
		public static readonly Color Purple = FromRgb(128, 0, 128);
	}

	public partial struct Thickness : IEquatable<Thickness>
	{
		public double Left { get; set; }
		public double Top { get; set; }
		public double Right { get; set; }
		public double Bottom { get; set; }
		public double HorizontalThickness => Left + Right;
		public double VerticalThickness => Top + Bottom;

		public Thickness(double uniformSize) : this(uniformSize, uniformSize, uniformSize, uniformSize) { }
		public Thickness(double horizontalSize, double verticalSize) : this(horizontalSize, verticalSize, horizontalSize, verticalSize) { }
		public Thickness(double left, double top, double right, double bottom)
		{
			Left = left; Top = top; Right = right; Bottom = bottom;
		}

		public static implicit operator Thickness(double uniformSize) => new Thickness(uniformSize);
		public bool Equals(Thickness o) => Left == o.Left && Top == o.Top && Right == o.Right && Bottom == o.Bottom;
		public override bool Equals(object obj) => obj is Thickness t && Equals(t);
		public override int GetHashCode() => HashCode.Combine(Left, Top, Right, Bottom);
		public static bool operator ==(Thickness a, Thickness b) => a.Equals(b);
		public static bool operator !=(Thickness a, Thickness b) => !a.Equals(b);
		public override string ToString() => $"{Left},{Top},{Right},{Bottom}";
	}

	public enum GridUnitType { Absolute, Star, Auto }

	public partial struct GridLength : IEquatable<GridLength>
	{
		public static readonly GridLength Auto = new GridLength(1, GridUnitType.Auto);
		public static readonly GridLength Star = new GridLength(1, GridUnitType.Star);
		public double Value { get; }
		public GridUnitType GridUnitType { get; }
		public bool IsAbsolute => GridUnitType == GridUnitType.Absolute;
		public bool IsAuto => GridUnitType == GridUnitType.Auto;
		public bool IsStar => GridUnitType == GridUnitType.Star;

		public GridLength(double value) : this(value, GridUnitType.Absolute) { }
		public GridLength(double value, GridUnitType type)
		{
			if (value < 0 || double.IsNaN(value))
				throw new ArgumentException("value is less than 0 or is not a number", nameof(value));
			Value = value; GridUnitType = type;
		}

		public static implicit operator GridLength(double absoluteValue) => new GridLength(absoluteValue);
		public bool Equals(GridLength o) => Value == o.Value && GridUnitType == o.GridUnitType;
		public override bool Equals(object obj) => obj is GridLength g && Equals(g);
		public override int GetHashCode() => HashCode.Combine(Value, GridUnitType);
		public override string ToString() => $"{Value}.{GridUnitType}";
	}

	public partial struct CornerRadius : IEquatable<CornerRadius>
	{
		public double TopLeft { get; }
		public double TopRight { get; }
		public double BottomLeft { get; }
		public double BottomRight { get; }
		public CornerRadius(double uniformRadius) : this(uniformRadius, uniformRadius, uniformRadius, uniformRadius) { }
		public CornerRadius(double topLeft, double topRight, double bottomLeft, double bottomRight)
		{
			TopLeft = topLeft; TopRight = topRight; BottomLeft = bottomLeft; BottomRight = bottomRight;
		}
		public static implicit operator CornerRadius(double uniformRadius) => new CornerRadius(uniformRadius);
		public bool Equals(CornerRadius o) => TopLeft == o.TopLeft && TopRight == o.TopRight && BottomLeft == o.BottomLeft && BottomRight == o.BottomRight;
		public override bool Equals(object obj) => obj is CornerRadius c && Equals(c);
		public override int GetHashCode() => HashCode.Combine(TopLeft, TopRight, BottomLeft, BottomRight);
	}

	public partial struct Size : IEquatable<Size>
	{
		public double Width { get; set; }
		public double Height { get; set; }
		public Size(double width, double height) { Width = width; Height = height; }
		public bool Equals(Size o) => Width == o.Width && Height == o.Height;
		public override bool Equals(object obj) => obj is Size s && Equals(s);
		public override int GetHashCode() => HashCode.Combine(Width, Height);
		public override string ToString() => $"{Width}x{Height}";
	}

	public partial struct Rectangle : IEquatable<Rectangle>
	{
		public double X { get; set; }
		public double Y { get; set; }
		public double Width { get; set; }
		public double Height { get; set; }
		public Rectangle(double x, double y, double width, double height) { X = x; Y = y; Width = width; Height = height; }
		public bool Equals(Rectangle o) => X == o.X && Y == o.Y && Width == o.Width && Height == o.Height;
		public override bool Equals(object obj) => obj is Rectangle r && Equals(r);
		public override int GetHashCode() => HashCode.Combine(X, Y, Width, Height);
		public static bool operator ==(Rectangle a, Rectangle b) => a.Equals(b);
		public static bool operator !=(Rectangle a, Rectangle b) => !a.Equals(b);
		public override string ToString() => $"{X},{Y},{Width},{Height}";
	}

	public enum LayoutAlignment { Start, Center, End, Fill }

	public partial struct LayoutOptions
	{
		public LayoutAlignment Alignment { get; set; }
		public bool Expands { get; set; }
		public LayoutOptions(LayoutAlignment alignment, bool expands) { Alignment = alignment; Expands = expands; }
		public static readonly LayoutOptions Start = new LayoutOptions(LayoutAlignment.Start, false);
		public static readonly LayoutOptions Center = new LayoutOptions(LayoutAlignment.Center, false);
		public static readonly LayoutOptions End = new LayoutOptions(LayoutAlignment.End, false);
		public static readonly LayoutOptions Fill = new LayoutOptions(LayoutAlignment.Fill, false);
		public static readonly LayoutOptions CenterAndExpand = new LayoutOptions(LayoutAlignment.Center, true);
		public static readonly LayoutOptions FillAndExpand = new LayoutOptions(LayoutAlignment.Fill, true);
		public override string ToString() => Alignment + (Expands ? "AndExpand" : "");
	}

	public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }
	public enum TextAlignment { Start, Center, End }
	public enum LineBreakMode { NoWrap, WordWrap, CharacterWrap, HeadTruncation, TailTruncation, MiddleTruncation }
	public enum ScrollToPosition { MakeVisible, Start, Center, End }
	public enum ScrollBarVisibility { Default, Always, Never }
	public enum ScrollOrientation { Vertical, Horizontal, Both, Neither }
	public enum StackOrientation { Vertical, Horizontal }
	public enum SeparatorVisibility { Default, None }
	public enum ListViewCachingStrategy { RetainElement = 0, RecycleElement = 1, RecycleElementAndDataTemplate = 3 }
	public enum TargetIdiom { Unsupported, Phone, Tablet, Desktop, TV, Watch }
	[Flags]
	public enum FontAttributes { None = 0, Bold = 1, Italic = 2 }
	public enum NamedSize { Default, Micro, Small, Medium, Large, Body, Header, Title, Subtitle, Caption }
	[Flags]
	public enum KeyboardFlags { None = 0, CapitalizeSentence = 1, Spellcheck = 2, Suggestions = 4, CapitalizeWord = 8, CapitalizeCharacter = 16, CapitalizeNone = 32, All = -1 }

	public partial class Keyboard
	{
		public KeyboardFlags Flags { get; }
		public string Name { get; }
		Keyboard(string name, KeyboardFlags flags) { Name = name; Flags = flags; }
		public static Keyboard Create(KeyboardFlags flags) => new Keyboard("Custom", flags);
		public static Keyboard Default { get; } = new Keyboard(nameof(Default), KeyboardFlags.None);
		public override string ToString() => Name == "Custom" ? $"Custom({Flags})" : Name;
	}

	public abstract partial class ImageSource
	{
		public static ImageSource FromFile(string file) => new FileImageSource { File = file };
		/// <summary>
		/// Every non-null string becomes a FileImageSource here, whereas Xamarin.Forms turns an
		/// absolute URI that is not a file URI, such as an http address, into a UriImageSource.
		/// </summary>
		public static implicit operator ImageSource(string source) => source == null ? null : FromFile(source);
	}

	public sealed partial class FileImageSource : ImageSource
	{
		public string File { get; set; }
		public static implicit operator FileImageSource(string file) => new FileImageSource { File = file };
		public override string ToString() => File;
	}

	public partial class FocusEventArgs : EventArgs
	{
	}

	public partial class TextChangedEventArgs : EventArgs
	{
	}

	public partial interface IValueConverter
	{
		object Convert(object value, Type targetType, object parameter, CultureInfo culture);
		object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
	}
}
