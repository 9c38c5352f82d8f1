/*
 * Builds the XAML layout, then binds it to a new SentPickerViewModel that receives all four
 * constructor arguments unchanged.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using J5.ViewModels.QuizViewModels;
using J5.Model;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class SentPickerView : ContentView
    {
        public SentPickerView(IQuestionViewDelegate questionViewDelegate, GramCramQuizModel gramCramQuizModel, SentData sentData, int progress)
        {
            InitializeComponent();
            // Assigned after InitializeComponent, so the bindings the XAML declares resolve
            // against this view model.
            BindingContext = new SentPickerViewModel(questionViewDelegate, gramCramQuizModel, sentData, progress);
        }
    }
}
