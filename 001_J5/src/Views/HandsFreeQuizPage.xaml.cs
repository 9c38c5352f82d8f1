/*
 * Shows a quiz page without a navigation bar, binds it to a HandsFreeQuizViewModel built from the
 * given progs, level and auto-next flag, and passes close notices and completion percentage
 * through to the HandsFreeQuizControl element.
 */
using J5.Model.SQLEntities;
using J5.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HandsFreeQuizPage : ContentPage
    {
        public HandsFreeQuizPage(List<Prog> progs, int level, bool autoNextMode)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);

            // The view model gets this page and its Navigation along with the quiz settings.
            this.BindingContext = new HandsFreeQuizViewModel(this, Navigation, progs, level, autoNextMode);
        }

        public void ViewClosing()
        {
            HandsFreeQuizControl.ParentViewClosing();
        }

        public double GetCompletionPercent()
        {
            return HandsFreeQuizControl.PercentComplete;
        }
    }
}
