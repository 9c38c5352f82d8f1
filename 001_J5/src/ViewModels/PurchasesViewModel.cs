using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Helpers;
using J5.Utilities;
using Plugin.InAppBilling;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class PurchasesViewModel : ViewModel
	{
		int levelNum;
		string levelDescription;
		string allLevelsDescription;

		public PurchasesViewModel(INavigation navigation, int levelNum) : base(navigation)
		{
			this.levelNum = levelNum;
			LoadProducts().Forget();
		}

		public string LevelDescription { get => levelDescription; set => Set(ref levelDescription, value); }
		public string AllLevelsDescription { get => allLevelsDescription; set => Set(ref allLevelsDescription, value); }

		public ICommand PurchaseLevelHit => new Command(async () =>
		{
			await InAppPurchaseHelper.PurchaseLevel(levelNum, this).ConfigureAwait(false);
		});
		public ICommand PurchaseAllHit => new Command(async () =>
		{
			await InAppPurchaseHelper.PurchaseAll(this).ConfigureAwait(false);
		});
		public ICommand RestorePurchasesHit => new Command(async () =>
		{
			await InAppPurchaseHelper.RestorePurchases().ConfigureAwait(false);
			await PopView().ConfigureAwait(false);
		});

		async Task LoadProducts()
		{
			var products = await InAppPurchaseHelper.GetProductDescriptions(levelNum).ConfigureAwait(false) ?? new List<InAppBillingProduct>();
			var level = products.FirstOrDefault(o => o.ProductId == InAppPurchaseHelper.GetProductIDForLevel(levelNum));
			var all = products.FirstOrDefault(o => o.ProductId == InAppPurchaseHelper.GetAllProductsIDForApp());

			Device.BeginInvokeOnMainThread(() =>
			{
				LevelDescription = $"{level?.Description} {level?.LocalizedPrice}".Trim();
				AllLevelsDescription = $"{all?.Description} {all?.LocalizedPrice}".Trim();
			});
		}
	}
}
