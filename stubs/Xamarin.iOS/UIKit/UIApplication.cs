// Stand-in for Xamarin.iOS (headless): the application object, its delegate and the responder chain's touch handlers.
using System;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace UIKit
{
	public class UIApplication : NSObject
	{
		public static UIApplication SharedApplication { get; } = new UIApplication();

		public UIApplicationDelegate Delegate { get; set; }

		public bool StatusBarHidden { get; set; }

		/// <summary>
		/// Unlike Xamarin.iOS, whose Main runs the main loop and does not return, this stub ignores
		/// principalClassName, calls FinishedLaunching once with null options and returns.
		/// </summary>
		public static void Main(string[] args, string principalClassName, string delegateClassName)
		{
			var delegateType = AppDomain.CurrentDomain.GetAssemblies()
				.SelectMany(a => a.GetTypes())
				.Single(t => t.GetCustomAttributes(typeof(RegisterAttribute), false).Cast<RegisterAttribute>().Any(r => r.Name == delegateClassName));
			SharedApplication.Delegate = (UIApplicationDelegate)Activator.CreateInstance(delegateType);
			SharedApplication.Delegate.FinishedLaunching(SharedApplication, null);
		}
	}

	public class UIApplicationDelegate : NSObject
	{
		public virtual bool FinishedLaunching(UIApplication application, NSDictionary launchOptions) => true;
	}

	public class UIResponder : NSObject
	{
		public virtual void TouchesBegan(NSSet touches, UIEvent evt)
		{
		}

		public virtual void TouchesMoved(NSSet touches, UIEvent evt)
		{
		}

		public virtual void TouchesEnded(NSSet touches, UIEvent evt)
		{
		}
	}

	public class UIEvent : NSObject
	{
	}

	public enum UITouchType
	{
		Direct = 0,
		Stylus = 2
	}

	public class UITouch : NSObject
	{
		readonly CGPoint locationInWindow;

		public UITouch(CGPoint locationInWindow, UITouchType type)
		{
			this.locationInWindow = locationInWindow;
			Type = type;
		}

		public UITouchType Type { get; }

		public CGPoint LocationInView(UIView view)
		{
			var x = locationInWindow.X;
			var y = locationInWindow.Y;
			for (var v = view; v != null; v = v.Superview)
			{
				x -= v.Frame.X;
				y -= v.Frame.Y;
			}

			return new CGPoint(x, y);
		}
	}
}
