/*
 * Shows one quiz item in a compiled XAML view whose bindings read from a KanaShowViewModel built
 * from the question delegate and the item.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using System.Runtime.CompilerServices;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KanaShowView : ContentView
    {
        public KanaShowView(IQuestionViewDelegate questionViewDelegate, K k)
        {
            InitializeComponent();
            // Set after InitializeComponent, so the bindings that InitializeComponent creates pick
            // up this view model.
            this.BindingContext = new KanaShowViewModel(questionViewDelegate, k);
        }
    }
}
