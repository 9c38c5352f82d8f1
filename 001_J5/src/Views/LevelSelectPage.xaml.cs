/*
 * Sets up the level selection page with no navigation bar, bound to a view model built from the
 * page's navigation and back-button flag. It stores the page size and iOS safe-area insets in
 * static App values and notifies the view model when the list resizes.
 */
using J5.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace J5.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LevelSelectPage : ContentPage
	{
		public LevelSelectPage(bool showBackButton)
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			var vm = new LevelSelectViewModel(Navigation, showBackButton);
			BindingContext = vm;
		}
		void ListView_SizeChanged(object sender, EventArgs e)
		{
			// The cast relies on the constructor's view model still being the binding context; any
			// other object throws InvalidCastException.
			var vm = (LevelSelectViewModel)BindingContext;
			vm.Rotated();
		}
		protected override void OnSizeAllocated(double width, double height)
		{
			base.OnSizeAllocated(width, height);
			// Overwritten on every size allocation, so App holds the latest page size.
			App.ViewHeight = height;
			App.ViewWidth = width;			
		}
		protected override void OnAppearing()
		{
			base.OnAppearing();
			var t = On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
			App.TopSafeArea = t.Top;
			App.BottomSafeArea = t.Bottom;
		}
	}
}
