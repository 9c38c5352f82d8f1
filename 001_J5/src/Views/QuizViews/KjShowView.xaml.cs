/*
 * Builds a Xamarin.Forms content view whose XAML-loaded controls bind to a KjShowViewModel made
 * from the given question delegate and W value.
 */
using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews
{
    public partial class KjShowView : ContentView
    {

        public KjShowView(IQuestionViewDelegate questionViewDelegate, W w)
        {
            InitializeComponent();
            BindingContext = new KjShowViewModel(questionViewDelegate, w);
        }
    }
}
