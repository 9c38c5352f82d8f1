// Stand-in for Xamarin.iOS (headless): a CoreGraphics drawing context; with no screen nothing is rasterised, so path and stroke calls draw nothing.
namespace CoreGraphics
{
	public enum CGLineCap
	{
		Round = 1
	}

	public enum CGBlendMode
	{
		Normal
	}

	public class CGColor
	{
		/// <summary>
		/// The components are dropped here; a real CGColor keeps them.
		/// </summary>
		public CGColor(nfloat red, nfloat green, nfloat blue, nfloat alpha)
		{
		}
	}

	public class CGContext
	{
		internal CGContext(CGSize size) => Size = size;

		internal CGSize Size { get; }

		public void MoveTo(nfloat x, nfloat y)
		{
		}

		public void AddLineToPoint(nfloat x, nfloat y)
		{
		}

		public void SetLineCap(CGLineCap cap)
		{
		}

		public void SetLineWidth(nfloat w)
		{
		}

		public void SetBlendMode(CGBlendMode mode)
		{
		}

		public void SetStrokeColor(CGColor color)
		{
		}

		public void StrokePath()
		{
		}
	}
}
