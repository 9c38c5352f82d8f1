// Stand-in for Mono.Android (headless): colours, paints and shapes; text is measured with a plain font model (CJK 1 em wide, other characters 0.55 em; ascent 0.8 em, descent 0.2 em).
using System;
using Android.Content.Res;

namespace Android.Graphics
{
	public struct Color
	{
		public Color(int r, int g, int b, int a)
		{
			R = (byte)r;
			G = (byte)g;
			B = (byte)b;
			A = (byte)a;
		}

		public byte R { get; }
		public byte G { get; }
		public byte B { get; }
		public byte A { get; }

		public int ToArgb() => A << 24 | R << 16 | G << 8 | B;

		public static explicit operator int(Color color) => color.ToArgb();

		public static Color Transparent => new Color(0, 0, 0, 0);
		public static Color White => new Color(255, 255, 255, 255);
	}

	public class Rect : Java.Lang.Object
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }

		public int Width() => Right - Left;

		public int Height() => Bottom - Top;
	}

	public class Typeface : Java.Lang.Object
	{
		Typeface()
		{
		}

		public static Typeface Default { get; } = new Typeface();

		public static Typeface CreateFromAsset(AssetManager mgr, string path) => new Typeface();
	}

	public class Paint : Java.Lang.Object
	{
		public sealed class Style : Java.Lang.Object
		{
			Style()
			{
			}

			public static Style Fill { get; } = new Style();
		}

		public Color Color { get; set; }

		public float TextSize { get; set; } = 12;

		public Typeface Typeface { get; private set; } = Typeface.Default;

		/// <summary>
		/// The line spacing here is a fixed 1.2 text sizes, so 12 gives 14.4. Android takes it from
		/// the typeface's metrics.
		/// </summary>
		public float FontSpacing => TextSize * 1.2f;

		/// <summary>
		/// The style is dropped here. Android's Paint keeps it, and it decides whether shapes are
		/// filled or stroked.
		/// </summary>
		public void SetStyle(Style style)
		{
		}

		public Typeface SetTypeface(Typeface typeface) => Typeface = typeface;

		public float MeasureText(string text)
		{
			var width = 0f;
			foreach (var c in text)
				width += c >= '\u2E80' ? TextSize : TextSize * 0.55f;
			return width;
		}

		public void GetTextBounds(string text, int start, int end, Rect bounds)
		{
			bounds.Left = 0;
			bounds.Right = (int)Math.Ceiling(MeasureText(text.Substring(start, end - start)));
			bounds.Top = -(int)Math.Ceiling(TextSize * 0.8f);
			bounds.Bottom = (int)Math.Ceiling(TextSize * 0.2f);
		}
	}

	public class Path : Java.Lang.Object
	{
		/// <summary>
		/// Points are not recorded in this stub, unlike Android, whose Path keeps them for drawing.
		/// </summary>
		public void MoveTo(float x, float y)
		{
		}

		public void LineTo(float x, float y)
		{
		}
	}

	public class Canvas : Java.Lang.Object
	{
		internal Canvas(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public int Width { get; }
		public int Height { get; }

		public void DrawCircle(float cx, float cy, float radius, Paint paint)
		{
		}

		public void DrawRect(float left, float top, float right, float bottom, Paint paint)
		{
		}

		public void DrawPath(Path path, Paint paint)
		{
		}
	}
}

namespace Android.Graphics.Drawables
{
	public class Drawable : Java.Lang.Object
	{
	}

	public class GradientDrawable : Drawable
	{
		public int Color { get; private set; }

		public void SetColor(int argb) => Color = argb;
	}
}
