/*
 * Shows one review item as a question: it builds a view model for the item, binds the view to it,
 * and relays the view model's audio-finished and toggle events to the owning quiz, each tagged
 * with this item's review data.
 */
using System;
using J5.Model;
using J5.ViewModels.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{
[XamlFilePath("Views/CustomControls/HandsFreeQuestion.xaml")]
public partial class HandsFreeQuestion : ContentView
{
        private HandsFreeQuiz owner;
        /// <summary>
        /// Passed with every relayed call so the owner knows which item raised the event.
        /// </summary>
        private ReviewData reviewData;
        public HandsFreeQuestionViewModel ViewModel;

        public HandsFreeQuestion (ReviewData reviewData, HandsFreeQuiz owner) {
            // Loads the XAML elements before the binding context is set.
            InitializeComponent ();
            this.owner = owner;
            this.reviewData = reviewData;
            NavigationPage.SetHasNavigationBar(this, false);
            ViewModel = new HandsFreeQuestionViewModel(this.Navigation, reviewData);
            ViewModel.AudioFinishedPlaying += AudioFinishedPlaying;
            ViewModel.GotWrongToggledTrue += GotWrongToggledTrue;
            ViewModel.GotWrongToggledFalse += GotWrongToggledFalse;
            ViewModel.MissedToggledTrue += MissedToggledTrue;
            ViewModel.MissedToggledFalse += MissedToggledFalse;
            // The binding context is set last, so the bindings attach to a view model whose events
            // are already wired.
            this.BindingContext = ViewModel;
    }

    private void AudioFinishedPlaying(object sender, EventArgs args) {
        owner.AudioFinishedPlaying(reviewData);
    }

    /// <summary>
    /// Each toggle direction has its own event, and the true and false handlers pass the new state
    /// as the boolean argument.
    /// </summary>
    private void GotWrongToggledTrue(object sender, EventArgs args) {
        owner.Question_GotWrongButtonHit(reviewData, true);
    }

    private void GotWrongToggledFalse(object sender, EventArgs args) {
        owner.Question_GotWrongButtonHit(reviewData, false);
    }

    private void MissedToggledTrue(object sender, EventArgs args) {
        owner.Question_Missed(reviewData, true);
    }

    private void MissedToggledFalse(object sender, EventArgs args) {
        owner.Question_Missed(reviewData, false);
    }
}
}
