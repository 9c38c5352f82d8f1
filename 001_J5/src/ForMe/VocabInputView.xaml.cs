/*
 * Runs a page of six focusable inputs, SelectedId0 through SelectedId5, with a next button that
 * moves focus around them in a ring. The focus handlers store the index of the input that last
 * gained focus in selectedId. The next handler reads that index to choose the following input, so
 * both sides must use the same 0 to 5 numbering.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Plugin.Segmented;

namespace J5.ForMe
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class VocabInputView : ContentPage
	{
        private int selectedId;
        private int maxID = 6;

        public VocabInputView ()
		{
			InitializeComponent ();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = new VocabInputViewModel(this.Navigation);
            // Set before focusing, so the index matches SelectedId0 even if no focus handler runs.
            selectedId = 0;
            SelectedId0.Focus();
        }

        private async void OnNextButtonTapped(object sender, EventArgs args)
        {
            if (selectedId == maxID)
            {
                selectedId = 0;
                SelectedId0.Focus();
            }
            else
            {
				// With selectedId 2, SelectedId3 takes focus; case 5 wraps back to SelectedId0.
				switch (selectedId)
				{
					case 0:
						SelectedId1.Focus();
						break;
					case 1:
						SelectedId2.Focus();
						break;
					case 2:
						SelectedId3.Focus();
						break;
					case 3:
						SelectedId4.Focus();
						break;
					case 4:
						SelectedId5.Focus();
						break;
					case 5:
						SelectedId0.Focus();
						break;
				}
            }
        }

        /// <summary>
        /// Each of these six handlers records its own input's index for the next button to read.
        /// </summary>
        private async void OnSelectedId0Focused(object sender, EventArgs args)
        {
            selectedId = 0;
        }

        private async void OnSelectedId1Focused(object sender, EventArgs args)
        {
            selectedId = 1;
        }

        private async void OnSelectedId2Focused(object sender, EventArgs args)
        {
            selectedId = 2;
        }

        private async void OnSelectedId3Focused(object sender, EventArgs args)
        {
            selectedId = 3;
        }

        private async void OnSelectedId4Focused(object sender, EventArgs args)
        {
            selectedId = 4;
        }

        private async void OnSelectedId5Focused(object sender, EventArgs args)
        {
            selectedId = 5;
        }
    }
}
