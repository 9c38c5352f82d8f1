// Stand-in for Xamarin.iOS (headless): fonts by name and size, and string sizes measured by CoreText.
using CoreGraphics;
using CoreText;

namespace UIKit
{
	public enum UIFontWeight
	{
		Light
	}

	public class UIFont : Foundation.NSObject
	{
		UIFont(string name, nfloat size)
		{
			Name = name;
			PointSize = size;
		}

		public string Name { get; }
		public nfloat PointSize { get; }

		public static UIFont FromName(string name, nfloat size) => new UIFont(name, size);

		public static UIFont SystemFontOfSize(nfloat size, UIFontWeight weight) => new UIFont(".SFUI-" + weight, size);
	}

	public static class UIStringDrawing
	{
		public static CGSize StringSize(this string item, UIFont font) =>
			new CGSize(CTTextMeasure.LineWidth(item, font.PointSize), CTTextMeasure.LineHeight(font.PointSize));
	}
}
