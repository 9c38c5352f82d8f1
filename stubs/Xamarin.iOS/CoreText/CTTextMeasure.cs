// Stand-in for Xamarin.iOS (headless): CoreText's line measuring, used by UIKit string sizes (no font files: full-width characters take one em, others about half).
namespace CoreText
{
	internal static class CTTextMeasure
	{
		internal static double LineWidth(string text, double pointSize)
		{
			var width = 0.0;
			foreach (var c in text)
			{
				width += c >= '\u2E80' && c < '\uFF61' ? pointSize : pointSize * 0.55;
			}

			return width;
		}

		internal static double LineHeight(double pointSize) => pointSize * 1.2;
	}
}
