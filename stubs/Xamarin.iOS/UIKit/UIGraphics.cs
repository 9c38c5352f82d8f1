// Stand-in for Xamarin.iOS (headless): image contexts, images, colours and Bezier paths; with no screen nothing is rasterised, so fills and image draws draw nothing.
using System.Collections.Generic;
using CoreGraphics;

namespace UIKit
{
	public static class UIGraphics
	{
		static readonly Stack<CGContext> contexts = new Stack<CGContext>();

		/// <summary>
		/// opaque and scale are ignored here, while UIKit uses them for the bitmap's alpha and
		/// pixel scale.
		/// </summary>
		public static void BeginImageContextWithOptions(CGSize size, bool opaque, nfloat scale) => contexts.Push(new CGContext(size));

		public static CGContext GetCurrentContext() => contexts.Count > 0 ? contexts.Peek() : null;

		public static UIImage GetImageFromCurrentImageContext() => contexts.Count > 0 ? new UIImage(contexts.Peek().Size) : null;

		public static void EndImageContext() => contexts.Pop();
	}

	public class UIImage : Foundation.NSObject
	{
		internal UIImage(CGSize size) => Size = size;

		public CGSize Size { get; }

		public void Draw(CGRect rect)
		{
		}
	}

	public class UIColor : Foundation.NSObject
	{
		UIColor(nfloat red, nfloat green, nfloat blue) => CGColor = new CGColor(red, green, blue, 1);

		public static UIColor White { get; } = new UIColor(1, 1, 1);

		public CGColor CGColor { get; }

		public static UIColor FromRGB(int red, int green, int blue) => new UIColor(red / (nfloat)255, green / (nfloat)255, blue / (nfloat)255);

		public void SetFill()
		{
		}
	}

	public class UIBezierPath : Foundation.NSObject
	{
		/// <summary>
		/// The rectangle is ignored here, while UIKit builds the oval from it.
		/// </summary>
		public static UIBezierPath FromOval(CGRect inRect) => new UIBezierPath();

		public static UIBezierPath FromRect(CGRect rect) => new UIBezierPath();

		public void MoveTo(CGPoint point)
		{
		}

		public void AddLineTo(CGPoint point)
		{
		}

		public void ClosePath()
		{
		}

		public void Fill()
		{
		}
	}
}
