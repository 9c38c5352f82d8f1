/*
 * Loads its XAML and binds to a KOnlyWideButtonViewModel built from the delegate, the word, the
 * mode and the cramming flag.
 */
using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KOnlyWideButtonView : ContentView
    {
        public KOnlyWideButtonView(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode, bool cramming)
        {
            InitializeComponent();
            BindingContext = new KOnlyWideButtonViewModel(questionViewDelegate, w, mode, cramming);
        }
    }
}
