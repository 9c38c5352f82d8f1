/*
 * Loads the view's XAML, then makes a KjDrawViewModel built from the constructor arguments its
 * binding context.
 */
using Xamarin.Forms;
using J5.Model.SQLEntities;
using J5.Utilities;
using J5.Model;
using J5.ViewModels.QuizViewModels;

namespace J5.Views.QuizViews
{
    public partial class KjDrawView : ContentView
    {
        /// <summary>
        /// Passes an int progress to the view model; the delegate, w, mode and cramming flag go
        /// through unchanged in both constructors.
        /// </summary>
        public KjDrawView(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode, int progress, bool cramming)
        {
            InitializeComponent();
            BindingContext = new KjDrawViewModel(questionViewDelegate, w, mode, progress, cramming);
        }

        /// <summary>
        /// Same as the progress constructor, but passes an explicit HintVisibility in place of
        /// progress.
        /// </summary>
        public KjDrawView(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode, HintVisibility hintVisibility , bool cramming)
        {
            InitializeComponent();
            BindingContext = new KjDrawViewModel(questionViewDelegate, w, mode, hintVisibility, cramming);
        }
    }
}
