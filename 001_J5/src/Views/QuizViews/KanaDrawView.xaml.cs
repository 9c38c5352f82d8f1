/*
 * Builds a quiz view that loads its XAML layout, then binds it to a new KanaDrawViewModel that
 * receives every constructor argument as given.
 */
namespace J5.Views.QuizViews
{
    using J5.Views.CustomControls;
    using J5.Model;
    using J5.Model.SQLEntities;
    using J5.ViewModels.QuizViewModels;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class KanaDrawView : ContentView
    {
        public KanaDrawView(IQuestionViewDelegate questionViewDelegate, K k, KanaCramQuizModel kanaCramQuizModel, HintVisibility hintVisibility, bool cramming)
        {
            InitializeComponent();
            
            // Each view instance gets its own view model, which becomes the binding source for the
            // controls InitializeComponent created above.
            this.BindingContext = new KanaDrawViewModel(questionViewDelegate, k, kanaCramQuizModel, hintVisibility, cramming);
        }
    }
}
