// Stand-in for Xamarin.Forms.Platform.iOS (headless): Forms start-up (the headless Forms needs no platform services set up) and the application delegate that holds the loaded Forms Application and, once launched, shows it through the renderers.
using System;
using Foundation;
using UIKit;

namespace Xamarin.Forms
{
	public static class Forms
	{
		public static void Init()
		{
		}
	}
}

namespace Xamarin.Forms.Platform.iOS
{
	public class FormsApplicationDelegate : UIApplicationDelegate
	{
		public Application Application { get; private set; }

		protected void LoadApplication(Application application) => Application = application ?? throw new ArgumentNullException(nameof(application));

		public override bool FinishedLaunching(UIApplication uiApplication, NSDictionary launchOptions)
		{
			if (Application == null)
				throw new InvalidOperationException("You MUST invoke LoadApplication () before calling base.FinishedLaunching ()");
			// No UIWindow is made here, unlike Xamarin.Forms, which creates one and puts the page
			// in it as the root view controller.
			Application.Show(Platform.Show);
			return true;
		}
	}
}
