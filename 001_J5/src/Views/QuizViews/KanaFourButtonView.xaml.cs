/*
 * Loads its XAML and binds to a KanaFourButtonViewModel, passing the delegate, the kana, the
 * direction flag, the cramming flag and both kana lists through unchanged.
 */
using System.Collections.Generic;
using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KanaFourButtonView : ContentView
    {
        public KanaFourButtonView(IQuestionViewDelegate questionViewDelegate, K k, bool isEToK, bool isCramming, List<K> allKanas, List<K> allLearnedKanas)
        {
            InitializeComponent();
            BindingContext = new KanaFourButtonViewModel(questionViewDelegate, k, isEToK, isCramming, allKanas, allLearnedKanas);
        }
    }
}
