using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EToKjView : ContentView
    {
        public EToKjView(IQuestionViewDelegate questionViewDelegate, W w, bool cramming)
        {
            InitializeComponent();
            BindingContext = new EToKjViewModel(questionViewDelegate, w, cramming);
        }
    }
}
