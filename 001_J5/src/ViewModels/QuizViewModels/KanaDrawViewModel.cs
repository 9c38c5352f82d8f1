/*
 * Drives a drawing question for one kana k: it passes stroke data and a faint hint character to
 * the view, shows a single button that acts as either a hint button or an OK button, and reports
 * through questionViewDelegate. The HintVisibility argument sets how visible the hint starts and
 * whether the button starts as a hint button. Pressing the hint button lowers CorrectFirstTime and
 * reveals the hint. The view's done command turns the button into OK, and pressing OK reports
 * CorrectFirstTime. Audio of k.E can be replayed, and each replay disables and dims OK until
 * AudioFinished.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using J5.Model;
using J5.Model.SQLEntities;

namespace J5.ViewModels.QuizViewModels
{
    public partial class KanaDrawViewModel : QuizViewModelBase
    {
        /// <summary>
        /// Hint opacities for hints that start partly or almost hidden; OkButtonHit also uses the
        /// partial value when a hint is requested.
        /// </summary>
        private const double PARTIAL_HINT_OPACITY = 0.1;
        private const double ALMOST_HINT_OPACITY = 0.03;

        private K k;
        private bool isOkButtonShowingHint, okButtonEnabled;
        private bool correctFirstTime;
        private IQuestionViewDelegate questionViewDelegate;
        private KanaCramQuizModel kanaCramQuizModel;
        private bool hintButtonShowsGramHint;
        private string englishText, incorrectStrokeMessage;
        private bool isPlayButtonVisible;
        private bool isOkButtonVisible;
        private string cords, rels, hintChar;
        private double playAndOkButtonOpacity, hintOpacity;
        private string okButtonText;
        private bool dotsVisible;

        /// <summary>
        /// While cramming this always returns k.E. Otherwise each of the eight listed characters
        /// gets a fixed label with a bracketed alternative, e.g. k.J "ず" yields "zu (su)", and any
        /// other character falls back to k.E.
        /// </summary>
        private static string ShowDuplicateEnglishHintIfNeeded(K k, bool cramming)
        {
            if (cramming) return k.E;
            else if (k.J == "じ") return "ji (shi)";
            else if (k.J == "ぢ") return "ji (chi)";
            else if (k.J == "ず") return "zu (su)";
            else if (k.J == "づ") return "zu (tsu)";
            else if (k.J == "ジ") return "ji (shi)";
            else if (k.J == "ヂ") return "ji (chi)";
            else if (k.J == "ズ") return "zu (su)";
            else if (k.J == "ヅ") return "zu (tsu)";
            else return k.E;
        }

        public KanaDrawViewModel(IQuestionViewDelegate questionViewDelegate, K k, KanaCramQuizModel kanaCramQuizModel, HintVisibility hintVisibility, bool cramming)
        {
            Cords = k.CORDS;
            Rels = k.RELS;

            HintChar = k.J;

            EnglishText = ShowDuplicateEnglishHintIfNeeded(k, cramming);

            this.kanaCramQuizModel = kanaCramQuizModel;

            this.k = k;
            this.questionViewDelegate = questionViewDelegate;

            hintButtonShowsGramHint = false;

            // Only Show starts with dots on and a 0.3 hint, and there the button is a hint button
            // only when k.HINTID > 0, with that hint coming from kanaCramQuizModel. The other
            // three cases always start with the generic hint button, which reveals the hint in
            // place.
            switch (hintVisibility)
            {
                case HintVisibility.Show:
                    HintOpacity = 0.3;

                    if (k.HINTID > 0)
                    {
                        hintButtonShowsGramHint = true;
                        ShowHintButton();
                    }
                    else
                    {
                        HideOKOrHintButton();
                    }

                    DotsVisible = true;
                    break;

                case HintVisibility.Partial:
                    HintOpacity = PARTIAL_HINT_OPACITY;
                    ShowHintButton();
                    dotsVisible = false;
                    break;

                case HintVisibility.AlmostHidden:
                    HintOpacity = ALMOST_HINT_OPACITY;
                    ShowHintButton();
                    dotsVisible = false;
                    break;

                case HintVisibility.Hidden:
                    HintOpacity = 0;
                    ShowHintButton();
                    dotsVisible = false;
                    break;
            }

            if (DB.Settings.AUDIOSPEED > 0)
            {
                PlayKana(k.E);
            }

            // "<Katakana> " is added only when not cramming and k.ISHIRA is not 1, giving "Write
            // this <Katakana> character...".
            var kataString = cramming
                ? ""
                : k.ISHIRA == 1
                    ? ""
                    : "<Katakana> ";
            this.questionViewDelegate.SetInstructionText("Write this " + kataString + "character...");

            // This subscription is removed only when OK reports the answer in OkButtonHit.
            App.AudioPlayer.audioFinished += AudioFinished;
            
            PlayAndOkButtonOpacity = 1;
        }

        public ICommand DrawViewDone
        {
            get
            {
                return new Command(async () =>
                {
                    // The OK button appears only when no incorrect-stroke message is set; null and
                    // empty both count as none.
                    if (string.IsNullOrEmpty(IncorrectStrokeMessage))
                    {
                        ShowOKButton();
                    }
                });
            }
        }

        public ICommand DrawViewHideHint
        {
            get
            {
                return new Command(async () =>
                {
                    HideOKOrHintButton();
                });
            }
        }

        /// <summary>
        /// Disables and dims OK while the audio plays; AudioFinished re-enables it and restores
        /// full opacity.
        /// </summary>
        public ICommand PlayButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    OKButtonEnabled = false;
                    PlayAndOkButtonOpacity = 0.5;
                    PlayKana(k.E);
                });
            }
        }

        public ICommand OkButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    // The outcome depends on the button's current role. A hint button set up for a
                    // gram hint asks the model to show it, provided the model exists. A generic
                    // hint button reveals the hint and marks the answer as not correct the first
                    // time. An OK button reports CorrectFirstTime.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        if (kanaCramQuizModel != null && hintButtonShowsGramHint && isOkButtonShowingHint)
                        {
                            await kanaCramQuizModel.ShowHint(k);
                        }
                        else
                        {
                            if (isOkButtonShowingHint)
                            {
                                CorrectFirstTime = false;
                                // The revealed hint uses dots plus the partial opacity and removes
                                // the button, so the button can only come back as OK through
                                // DrawViewDone.
                                DotsVisible = true;
                                HintOpacity = PARTIAL_HINT_OPACITY;
                                HideOKOrHintButton();
                            }
                            else
                            {
                                // Unsubscribed before reporting so audio that ends after the
                                // question closes no longer changes this instance's button state.
                                App.AudioPlayer.audioFinished -= AudioFinished;
                                questionViewDelegate.QuestionAnswered(CorrectFirstTime);
                            }
                        }
                    });
                });
            }
        }

        protected void AudioFinished(object sender, EventArgs args)
        {
            MakeOKButtonVisibleAndEnabled();
        }

        private void MakeOKButtonVisibleAndEnabled()
        {
            OKButtonEnabled = true;
            PlayAndOkButtonOpacity = 1;
        }

        /// <summary>
        /// isOkButtonShowingHint is the flag OkButtonHit reads to tell OK from Show Hint;
        /// ShowOKButton, ShowHintButton and HideOKOrHintButton each set it together with the
        /// visible state.
        /// </summary>
        private void ShowOKButton()
        {
            IsPlayButtonVisible = true;
            OKButtonColor = Theme.AffirmativeButtonColor;
            OKButtonText = "OK";
            IsOkButtonVisible = true;
            isOkButtonShowingHint = false;
        }

        private void ShowHintButton()
        {
            IsPlayButtonVisible = false;
            OKButtonColor = Theme.CautionButtonColor;
            OKButtonText = "Show Hint";
            IsOkButtonVisible = true;
            isOkButtonShowingHint = true;
        }

        private void HideOKOrHintButton()
        {
            IsPlayButtonVisible = false;
            OKButtonText = "";
            IsOkButtonVisible = false;
            isOkButtonShowingHint = false;
        }

        public string EnglishText
        {
            get { return englishText; }
            set { Set(ref englishText, value); }
        }

        public string IncorrectStrokeMessage
        {
            get { return incorrectStrokeMessage; }
            set { Set(ref incorrectStrokeMessage, value); }
        }

        public bool OKButtonEnabled
        {
            get { return okButtonEnabled; }
            set { Set(ref okButtonEnabled, value); }
        }

        public double PlayAndOkButtonOpacity
        {
            get { return playAndOkButtonOpacity; }
            set { Set(ref playAndOkButtonOpacity, value); }
        }

        public string Cords
        {
            get { return cords; }
            set { Set(ref cords, value); }
        }

        public string Rels
        {
            get { return rels; }
            set { Set(ref rels, value); }
        }

        public string HintChar
        {
            get { return hintChar; }
            set { Set(ref hintChar, value); }
        }

        public double HintOpacity
        {
            get { return hintOpacity; }
            set { Set(ref hintOpacity, value); }
        }

        public bool DotsVisible
        {
            get { return dotsVisible; }
            set { Set(ref dotsVisible, value); }
        }

        public bool IsPlayButtonVisible
        {
            get { return isPlayButtonVisible; }
            set { Set(ref isPlayButtonVisible, value); }
        }

        public string OKButtonText
        {
            get { return okButtonText; }
            set { Set(ref okButtonText, value); }
        }

        public Color OKButtonColor
        {
            get { return okButtonColor; }
            set { Set(ref okButtonColor, value); }
        }

        public bool IsOkButtonVisible
        {
            get { return isOkButtonVisible; }
            set { Set(ref isOkButtonVisible, value); }
        }

        /// <summary>
        /// Set to false when OkButtonHit reveals the hint, and sent as the question's result when
        /// OK is pressed.
        /// </summary>
        public bool CorrectFirstTime
        {
            get { return correctFirstTime; }
            set { Set(ref correctFirstTime, value); }
        }
    }
}
