// Stand-in for Xamarin.iOS (headless): the view tree (frames, subviews) and the views the renderers hold; a display request draws the view on the next turn of the UI thread, and layout requests have nothing to redo.
using System.Collections.Generic;
using System.Threading;
using CoreGraphics;

namespace UIKit
{
	[System.Flags]
	public enum UIViewAutoresizing
	{
		None = 0
	}

	public enum UIViewContentMode
	{
		TopLeft = 5
	}

	public enum UIControlState
	{
		Normal = 0
	}

	public class UIView : UIResponder
	{
		readonly List<UIView> subviews = new List<UIView>();

		public CGRect Frame { get; set; }
		public CGRect Bounds => new CGRect(0, 0, Frame.Width, Frame.Height);
		public UIView Superview { get; private set; }
		public UIView[] Subviews => subviews.ToArray();
		public nfloat Alpha { get; set; } = 1;
		public UIViewAutoresizing AutoresizingMask { get; set; }
		public UIViewContentMode ContentMode { get; set; }

		public void AddSubview(UIView view)
		{
			view.RemoveFromSuperview();
			subviews.Add(view);
			view.Superview = this;
		}

		public void RemoveFromSuperview()
		{
			Superview?.subviews.Remove(this);
			Superview = null;
		}

		bool needsDisplay;

		// The view is drawn once on the next turn of the thread that asked (the UI thread), if it then has a size.
		public void SetNeedsDisplay()
		{
			if (needsDisplay)
				return;
			needsDisplay = true;
			(SynchronizationContext.Current ?? new SynchronizationContext()).Post(_ =>
			{
				needsDisplay = false;
				if (Frame.Width > 0 && Frame.Height > 0)
					Draw(Bounds);
			}, null);
		}

		public void SetNeedsLayout()
		{
		}

		public virtual void Draw(CGRect rect)
		{
		}
	}

	public class UIButton : UIView
	{
		public void SetTitle(string title, UIControlState forState)
		{
		}
	}

	public class UILabel : UIView
	{
		public string Text { get; set; }
		public UIFont Font { get; set; }
	}

	public class UIImageView : UIView
	{
		public UIImage Image { get; set; }
	}

	public class UITableView : UIView
	{
	}

	public class UIVisualEffect : Foundation.NSObject
	{
	}

	public enum UIBlurEffectStyle
	{
		Dark = 2
	}

	public class UIBlurEffect : UIVisualEffect
	{
		UIBlurEffect(UIBlurEffectStyle style) => Style = style;

		public UIBlurEffectStyle Style { get; }

		public static UIBlurEffect FromStyle(UIBlurEffectStyle style) => new UIBlurEffect(style);
	}

	public class UIVisualEffectView : UIView
	{
		public UIVisualEffectView(UIVisualEffect effect)
		{
		}
	}
}
