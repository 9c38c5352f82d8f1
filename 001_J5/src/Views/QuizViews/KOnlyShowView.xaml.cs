/*
 * Builds this view from its compiled XAML and binds it to a KOnlyShowViewModel made from the
 * question delegate and W.
 */
using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KOnlyShowView : ContentView
    {
        public KOnlyShowView(IQuestionViewDelegate questionViewDelegate, W w)
        {
            InitializeComponent();
            // Set after InitializeComponent so the elements built from XAML inherit this binding
            // context.
            this.BindingContext = new KOnlyShowViewModel(questionViewDelegate, w);
        }
    }
}
