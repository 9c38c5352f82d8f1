/*
 * Binding properties for kana drawing: the theme's button colour as drawing background, and the
 * English font.
 */
using Xamarin.Forms;

namespace J5.ViewModels.QuizViewModels
{
    public partial class KanaDrawViewModel
    {
        private Color okButtonColor;

        public Color DrwViewBackgroundColor => Theme.ButtonBackgroundColor;

        public string FontFamily => EnglishFont;
    }
}
