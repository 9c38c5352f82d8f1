/*
 * Hides the navigation bar, binds the page to a view model built with its navigation, and forwards
 * an entry's completion to the view model's search handler.
 */
using J5.ViewModels;
using System;
using Xamarin.Forms;

namespace J5.Views
{
	public partial class CustomReviewPage : ContentPage
	{
		private CustomReviewViewModel customReviewViewModel;

		public CustomReviewPage()
		{

			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			customReviewViewModel = new CustomReviewViewModel(Navigation);
			BindingContext = customReviewViewModel;
		}

		

		private void Entry_Completed(object sender, EventArgs e)
		{
			// If the view model is null, nothing is called and no exception is thrown.
			customReviewViewModel?.SearchEntryCompleted();
		}
    }

   
}
