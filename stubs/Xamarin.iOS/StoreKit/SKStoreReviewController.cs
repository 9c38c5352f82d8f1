// Stand-in for Xamarin.iOS (headless): StoreKit's review request; there is no App Store here, so it writes that the review sheet would show.
using System;

namespace StoreKit
{
	public static class SKStoreReviewController
	{
		public static void RequestReview()
		{
			Console.WriteLine("(App Store review sheet)");
		}
	}
}
