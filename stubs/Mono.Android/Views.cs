// Stand-in for Mono.Android (headless): the window, views and widgets; there is no screen, so their settings have no effect and an invalidated view draws on a canvas that draws nothing.
using System;
using System.Threading;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Text;

namespace Android.Views
{
	[Flags]
	public enum WindowManagerFlags { Fullscreen = 1024 }

	public class Window : Java.Lang.Object
	{
		public void AddFlags(WindowManagerFlags flags)
		{
		}
	}

	public class View : Java.Lang.Object
	{
		public View(Context context) => Context = context;

		public Context Context { get; }

		public bool SoundEffectsEnabled { get; set; } = true;

		public void SetBackground(Drawable background)
		{
		}

		[Obsolete("deprecated")]
		public void SetBackgroundDrawable(Drawable background)
		{
		}

		bool willNotDraw;
		bool invalidated;
		int width;
		int height;

		public void Layout(int l, int t, int r, int b)
		{
			width = r - l;
			height = b - t;
		}

		public void SetWillNotDraw(bool willNotDraw) => this.willNotDraw = willNotDraw;

		// The view is drawn once on the next turn of the thread that asked (the UI thread), if it then has a size, on a canvas of that size.
		public void Invalidate()
		{
			if (invalidated)
				return;
			invalidated = true;
			(SynchronizationContext.Current ?? new SynchronizationContext()).Post(_ =>
			{
				invalidated = false;
				if (!willNotDraw && width > 0 && height > 0)
					Draw(new Canvas(width, height));
			}, null);
		}

		public virtual void Draw(Canvas canvas)
		{
		}
	}
}

namespace Android.Widget
{
	public class TextView : Android.Views.View
	{
		public TextView(Context context) : base(context)
		{
		}

		public void SetAllCaps(bool allCaps)
		{
		}

		public void SetRawInputType(InputTypes type)
		{
		}

		public void SetHintTextColor(ColorStateList colors)
		{
		}
	}

	public class Button : TextView
	{
		public Button(Context context) : base(context)
		{
		}
	}

	public class EditText : TextView
	{
		public EditText(Context context) : base(context)
		{
		}
	}
}

namespace Android.Text
{
	[Flags]
	public enum InputTypes { Null = 0, ClassText = 1 }
}
