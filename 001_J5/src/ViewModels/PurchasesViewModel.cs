/*
 * Shows prices for one level and for all levels, plus any error, from the in-app purchase service.
 * The service's events are subscribed before InitForLevel starts loading, and the handlers marshal
 * to the main thread. The handlers are removed when the view is popped or when a purchase
 * completes, which also pops the view.
 */
using System;
using System.Windows.Input;
using J5.EventArguments;
using J5.Utilities;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class PurchasesViewModel : ViewModel
	{
		string levelDescription;
		string allLevelsDescription;
		string errorMessage;

		public PurchasesViewModel(INavigation navigation, int levelNum) : base(navigation)
		{
			App.InAppPurchase.ProductLoaded += ProductLoaded;
			App.InAppPurchase.ErrorReceived += ErrorReceived;
			App.InAppPurchase.PurchaseCompleted += PurchaseCompleted;
			App.InAppPurchase.InitForLevel(levelNum);
		}

		public string LevelDescription { get => levelDescription; set => Set(ref levelDescription, value); }
		public string AllLevelsDescription { get => allLevelsDescription; set => Set(ref allLevelsDescription, value); }
		public string ErrorMessage { get => errorMessage; set => Set(ref errorMessage, value); }

		public ICommand PurchaseLevelHit => new Command(App.InAppPurchase.PurchaseLevel);
		public ICommand PurchaseAllHit => new Command(App.InAppPurchase.PurchaseAllLevels);
		public ICommand RestorePurchasesHit => new Command(App.InAppPurchase.RestorePurchases);

		public override void CodeToRunBeforePoppingView()
		{
			// The service is reached through a static App property, so a handler left attached
			// would keep this object alive and still receive events.
			App.InAppPurchase.ProductLoaded -= ProductLoaded;
			App.InAppPurchase.ErrorReceived -= ErrorReceived;
			App.InAppPurchase.PurchaseCompleted -= PurchaseCompleted;
		}

		void ProductLoaded(object sender, InAppPurchaseProductLoadedEventArgs args)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				// One event type carries both prices, and IsAllLevels selects the field it fills.
				if (args.IsAllLevels)
					AllLevelsDescription = args.LocalizedPrice;
				else
					LevelDescription = args.LocalizedPrice;
			});
		}

		void ErrorReceived(object sender, InAppPurchaseErrorReceivedEventArgs args)
		{
			Device.BeginInvokeOnMainThread(() => ErrorMessage = args.Message);
		}

		void PurchaseCompleted(object sender, EventArgs args)
		{
			// Detaches the handlers before popping so that no further events reach this object.
			CodeToRunBeforePoppingView();
			PopView().Forget();
		}
	}
}
