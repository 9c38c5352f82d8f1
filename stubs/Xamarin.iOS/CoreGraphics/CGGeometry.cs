// Stand-in for Xamarin.iOS (headless): CoreGraphics points, sizes and rectangles.
namespace CoreGraphics
{
	public struct CGPoint
	{
		public CGPoint(nfloat x, nfloat y)
		{
			X = x;
			Y = y;
		}

		public nfloat X { get; set; }
		public nfloat Y { get; set; }
	}

	public struct CGSize
	{
		public CGSize(double width, double height)
		{
			Width = (nfloat)width;
			Height = (nfloat)height;
		}

		public nfloat Width { get; set; }
		public nfloat Height { get; set; }
	}

	public struct CGRect
	{
		public CGRect(nfloat x, nfloat y, nfloat width, nfloat height)
		{
			X = x;
			Y = y;
			Width = width;
			Height = height;
		}

		public CGRect(double x, double y, double width, double height) : this((nfloat)x, (nfloat)y, (nfloat)width, (nfloat)height)
		{
		}

		public nfloat X { get; set; }
		public nfloat Y { get; set; }
		public nfloat Width { get; set; }
		public nfloat Height { get; set; }
		/// <summary>
		/// Size is read-only here, while in Xamarin.iOS it can also be set.
		/// </summary>
		public CGSize Size => new CGSize(Width, Height);
	}
}
