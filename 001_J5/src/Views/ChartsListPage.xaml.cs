/*
 * Builds the page without a navigation bar and binds it to a ChartsListViewModel given this page's
 * Navigation and the requested level.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views
{
	[XamlFilePath("Views/ChartsListPage.xaml")]
	public partial class ChartsListPage : ContentPage
	{
		public ChartsListPage(int level)
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);

			BindingContext = new ViewModels.ChartsListViewModel(Navigation, level);
		}
	}
}
