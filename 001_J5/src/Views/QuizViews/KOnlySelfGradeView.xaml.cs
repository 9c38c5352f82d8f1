/*
 * Builds a content view from compiled XAML and binds it to a self-grade view model built from the
 * given delegate, the W value and the quiz mode.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using J5.Utilities;
using J5.ViewModels.QuizViewModels;
using J5.ViewModels;
using J5.Model.SQLEntities;
using J5.Model;
using J5.Views.CustomControls;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KOnlySelfGradeView : ContentView
    {
        public KOnlySelfGradeView(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode, bool cramming)
        {
            InitializeComponent();
            // Set after InitializeComponent so the controls already exist and inherit this
            // context.
            BindingContext = new KOnlySelfGradeViewModel(questionViewDelegate, w, mode);
        }
    }
}
