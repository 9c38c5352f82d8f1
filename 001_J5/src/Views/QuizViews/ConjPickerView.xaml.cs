/*
 * Loads a compiled Xamarin.Forms XAML layout and binds it to a ConjPickerViewModel built from the
 * question delegate, quiz model and tricky data.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using J5.Helpers;
using J5.Model;
using J5.Views.CustomControls;
using J5.ViewModels.QuizViewModels;

namespace J5.Views.QuizViews {
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ConjPickerView : ContentView {
		public ConjPickerView(IQuestionViewDelegate questionViewDelegate, ConjCramQuizModel conjCramQuizModel, ConjTrickyData conjTrickyData) {
			InitializeComponent();

			// The elements created by InitializeComponent inherit this view model as their binding
			// source.
			BindingContext = new ConjPickerViewModel(questionViewDelegate, conjCramQuizModel, conjTrickyData);
		}
	}
}
