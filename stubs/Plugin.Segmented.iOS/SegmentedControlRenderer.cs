// Stand-in for Plugin.Segmented (iOS): the renderer's initializer, which the app calls so the platform part is loaded; there is nothing more to set up headless.
namespace Plugin.Segmented.Control.iOS
{
	public class SegmentedControlRenderer
	{
		public static void Initialize()
		{
		}
	}
}
