/*
 * Shows a level list for one tier with the navigation bar hidden, giving its view model the tier,
 * colour and this page's Navigation, and tells that view model whenever the list is resized.
 */
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;

using J5.ViewModels;

namespace J5.Views
{
    public partial class SubLevelSelectPage : ContentPage
    {
        public SubLevelSelectPage (int tier, System.Drawing.Color levelColor)
        {
            InitializeComponent ();
            NavigationPage.SetHasNavigationBar (this, false); // 네비게이션 바 숨김
            this.BindingContext = new SubLevelSelectViewModel (Navigation, tier, levelColor);
        }

        /// <summary>
        /// Any list resize counts as a rotation here; the binding context must still be the view
        /// model set in the constructor.
        /// </summary>
        private void ListView_SizeChanged (object sender, System.EventArgs e)
        {
            (this.BindingContext as SubLevelSelectViewModel).Rotated ();
        }
    }
}
