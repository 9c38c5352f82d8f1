/*
 * Narrows the wide-button word quiz to a single round by setting firstSelection to false, which
 * skips the base class's first round. Mode EToKOnly shows the English at the top and offers kana
 * options. Every other mode shows the kana and offers English options, and the fonts are set to
 * match.
 */
using J5.Model;
using J5.Model.SQLEntities;

namespace J5.ViewModels.QuizViewModels
{
    public class KOnlyWideButtonViewModel : KjWideButtonViewModel
    {
        private string topFontFamily;

        public KOnlyWideButtonViewModel(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode, bool cramming)
            : base(questionViewDelegate, w, mode, cramming) { }

        protected override void SetUIForMode(QuizMode mode)
        {
            firstSelection = false;
            kanaOptions = mode == QuizMode.EToKOnly;

            questionViewDelegate.SetInstructionText("Which of these is...");
            TopLabelText = kanaOptions ? w.ENG : w.KShow;
            TopFontFamily = kanaOptions ? App.EnglishFont : App.KanaFont;
            FontFamily = kanaOptions ? App.KanaFont : App.EnglishFont;
        }

        public string TopFontFamily
        {
            get => topFontFamily;
            set => Set(ref topFontFamily, value);
        }
    }
}
