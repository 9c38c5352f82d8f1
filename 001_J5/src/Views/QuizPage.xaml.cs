/*
 * Hosts a quiz with the given view model as binding context and no navigation bar.
 */
using J5.ViewModels;
using Xamarin.Forms;

namespace J5.Views
{
    public partial class QuizPage : ContentPage
    {
        public QuizPage(QuizViewModel quizViewModel)
        {
            InitializeComponent();
            NavigationPage.SetHasNavigationBar(this, false);
            BindingContext = quizViewModel;
        }

        /// <summary>
        /// Runs CodeToRunBeforePoppingView before the default back handling; BindingContext must
        /// still be a QuizViewModel, or the cast throws.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            ((QuizViewModel)BindingContext).CodeToRunBeforePoppingView();
            return base.OnBackButtonPressed();
        }
    }
}
