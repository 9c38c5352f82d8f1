/*
 * Holds the shared state and bindings for a quiz screen built around four wide answer buttons,
 * leaving screen setup, option loading, tap handling and audio-finish handling to subclasses. The
 * constructor stores the word, mode and cramming flag, subscribes to the shared audio player,
 * calls SetUIForMode and then starts LoadOptions without awaiting it. Each ButtonNHit command
 * forwards its fixed index 0–3 to ButtonHit, and HideButton and MakeBottonHalfVisible change a
 * button's opacity by that same index.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Helpers;
using J5.Model;
using J5.Utilities;
using Xamarin.Forms;
using SQLEntities = J5.Model.SQLEntities;

namespace J5.ViewModels.QuizViewModels
{
    public abstract class KjWideButtonTwoSelectionViewModel : QuizSubViewModel
    {
        protected SQLEntities.W w;
        protected QuizMode mode;
        protected IQuestionViewDelegate questionViewDelegate;

        /// <summary>
        /// Subclasses clear it to move past the first, wide-button, stage.
        /// </summary>
        protected bool firstSelection = true;

        protected string fontFamily;
        protected string topLabelText;
        protected FormattedString bottomLabelText;
        protected string button0Text, button1Text, button2Text, button3Text;

        protected bool isBottomLabelVisible;
        /// <summary>
        /// Doubles start at 0, so every button is fully transparent until a subclass raises its
        /// opacity.
        /// </summary>
        protected double button0Opacity, button1Opacity, button2Opacity, button3Opacity;
        /// <summary>
        /// 4 matches none of the indexes 0–3 the button commands pass, so no tap equals it until a
        /// subclass assigns the real index.
        /// </summary>
        protected int correctButtonNum = 4;
        protected bool answeredCorrectly = true;
        protected bool cramming;
        private string j;

        protected abstract void SetUIForMode(QuizMode mode);
        protected abstract Task LoadOptions();
        protected abstract  void ButtonHit(int buttonNum);
        protected abstract void AudioFinished(object sender, EventArgs args);

        /// <summary>
        /// The abstract calls run before any subclass constructor body, so state a subclass sets
        /// there is not yet available to SetUIForMode or to the synchronous start of LoadOptions;
        /// w, mode and cramming are stored first because those calls read them.
        /// </summary>
        public KjWideButtonTwoSelectionViewModel(IQuestionViewDelegate questionViewDelegate, SQLEntities.W w, QuizMode mode, bool cramming)
        {
            this.questionViewDelegate = questionViewDelegate;
            this.w = w;
            this.mode = mode;
            this.cramming = cramming;

            App.AudioPlayer.audioFinished += AudioFinished;

            SetUIForMode(mode);

            // The task is not awaited, so the constructor returns while options may still be
            // loading.
            LoadOptions().Forget();
        }
        /// <summary>
        /// Opacity 0 hides a button; indexes outside 0–3 are ignored.
        /// </summary>
        protected void HideButton(int buttonNum)
        {
            switch (buttonNum)
            {
                case 0:
                    Button0Opacity = 0.0;
                    break;
                case 1:
                    Button1Opacity = 0.0;
                    break;
                case 2:
                    Button2Opacity = 0.0;
                    break;
                case 3:
                    Button3Opacity = 0.0;
                    break;
                default: break;
            }
        }
        /// <summary>
        /// Dims a button to 0.15, as a subclass does for a wrong pick; indexes outside 0–3 are
        /// ignored.
        /// </summary>
        protected void MakeBottonHalfVisible(int buttonNum)
        {
            switch (buttonNum)
            {
                case 0:
                    Button0Opacity = 0.15;
                    break;
                case 1:
                    Button1Opacity = 0.15;
                    break;
                case 2:
                    Button2Opacity = 0.15;
                    break;
                case 3:
                    Button3Opacity = 0.15;
                    break;
                default: break;
            }
        }
        /// <summary>
        /// Empty string, never null, when SUBTYPE is missing.
        /// </summary>
        public string SpecialNote
        {
            get => !string.IsNullOrEmpty(w.SUBTYPE) ? w.SUBTYPE : string.Empty;
        }

        public bool IsSpecialNoteVisible
        {
            get => !string.IsNullOrEmpty(w.SUBTYPE);
        }

        public string FontFamily
        {
            get => fontFamily;
            set => Set(ref fontFamily, value);
        }
        public string J
        {
            get => j;
            set => Set(ref j, value);
        }
        public string TopLabelText
        {
            get => topLabelText;
            set => Set(ref topLabelText, value);
        }
        public FormattedString BottomLabelText
        {
            get => bottomLabelText;
            set => Set(ref bottomLabelText, value);
        }
        public bool IsBottomLabelVisible
        {
            get => isBottomLabelVisible;
            set => Set(ref isBottomLabelVisible, value);
        }
        public string Button0Text
        {
            get => button0Text;
            set => Set(ref button0Text, value);
        }
        public string Button1Text
        {
            get => button1Text;
            set => Set(ref button1Text, value);
        }
        public string Button2Text
        {
            get => button2Text;
            set => Set(ref button2Text, value);
        }
        public string Button3Text
        {
            get => button3Text;
            set => Set(ref button3Text, value);
        }
        public double Button0Opacity
        {
            get => button0Opacity;
            set => Set(ref button0Opacity, value);
        }
        public double Button1Opacity
        {
            get => button1Opacity;
            set => Set(ref button1Opacity, value);
        }
        public double Button2Opacity
        {
            get => button2Opacity;
            set => Set(ref button2Opacity, value);
        }
        public double Button3Opacity
        {
            get => button3Opacity;
            set => Set(ref button3Opacity, value);
        }
        /// <summary>
        /// Each access builds a new Command bound to a fixed index.
        /// </summary>
        public ICommand Button0Hit
        {
            get => new Command(() => ButtonHit(0));
        }
        public ICommand Button1Hit
        {
            get => new Command(() => ButtonHit(1));
        }
        public ICommand Button2Hit
        {
            get => new Command(() => ButtonHit(2));
        }
        public ICommand Button3Hit
        {
            get => new Command(() => ButtonHit(3));
        }
    }
}
