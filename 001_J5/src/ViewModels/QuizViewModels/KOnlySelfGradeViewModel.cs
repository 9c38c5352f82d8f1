/*
 * Runs a self-graded card for one word, whose prompt shows English or the kana form depending on
 * direction. The first tap on the correct button only reveals the answer, and after that the two
 * buttons report correct or incorrect to the question delegate. Audio playback disables the
 * buttons until the audio player's finished event fires. That handler is attached in the
 * constructor and detached once an answer is given.
 */
using System;
using System.Windows.Input;
using J5.Model;
using J5.Model.SQLEntities;
using Xamarin.Forms;

namespace J5.ViewModels.QuizViewModels
{
    public class KOnlySelfGradeViewModel : QuizSubViewModel
    {
        private IQuestionViewDelegate questionViewDelegate;
        private W w;
        private bool eToK;
        private bool answerShown;
        private string topLabelText, bottomLabelText, correctButtonText = "Show Answer";
        /// <summary>
        /// The incorrect button starts fully transparent and appears only once the answer is shown.
        /// </summary>
        private double playAndOkButtonOpacity = 1, incorrectButtonOpacity;
        private bool buttonsEnabled = true;

        public KOnlySelfGradeViewModel(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode)
        {
            this.questionViewDelegate = questionViewDelegate;
            this.w = w;
            // Any mode other than EToKOnly is treated as kana to English.
            eToK = mode == QuizMode.EToKOnly;

            App.AudioPlayer.audioFinished += AudioFinished;

            questionViewDelegate.SetInstructionText("Do you know this word?");

            TopLabelText = eToK ? w.ENG : w.KShow;

            // Kana prompts play audio at once when the audio speed is above zero, while English
            // prompts wait until the answer is revealed.
            if (!eToK && DB.Settings.AUDIOSPEED > 0)
                Play();
        }

        public string TopLabelText
        {
            get => topLabelText;
            set => Set(ref topLabelText, value);
        }

        public string BottomLabelText
        {
            get => bottomLabelText;
            set => Set(ref bottomLabelText, value);
        }

        public string TopFontFamily => eToK ? App.EnglishFont : App.KanaFont;

        public string BottomFontFamily => eToK ? App.KanaFont : App.EnglishFont;

        public string FontFamily => App.EnglishFont;

        public string SpecialNote
        {
            get => !string.IsNullOrEmpty(w.SUBTYPE) ? w.SUBTYPE : string.Empty;
        }

        public bool IsSpecialNoteVisible
        {
            get => !string.IsNullOrEmpty(w.SUBTYPE);
        }

        public double PlayAndOkButtonOpacity
        {
            get => playAndOkButtonOpacity;
            set => Set(ref playAndOkButtonOpacity, value);
        }

        public double IncorrectButtonOpacity
        {
            get => incorrectButtonOpacity;
            set => Set(ref incorrectButtonOpacity, value);
        }

        public bool ButtonsEnabled
        {
            get => buttonsEnabled;
            set => Set(ref buttonsEnabled, value);
        }

        public string CorrectButtonText
        {
            get => correctButtonText;
            set => Set(ref correctButtonText, value);
        }

        public ICommand PlayButtonHit
        {
            get => new Command(() =>
            {
                Play();
            });
        }

        public ICommand CorrectButtonHit
        {
            get => new Command(() =>
            {
                // A second tap grades the answer as correct, while the first only reveals it.
                if (answerShown)
                {
                    Answered(true);
                    return;
                }

                answerShown = true;
                BottomLabelText = eToK ? w.KShow : w.ENG;
                CorrectButtonText = "Answered Correctly";
                IncorrectButtonOpacity = 1;

                if (eToK && DB.Settings.AUDIOSPEED > 0)
                    Play();
            });
        }

        public ICommand IncorrectButtonHit
        {
            get => new Command(() =>
            {
                // Taps are ignored until the answer is revealed, while the button is still
                // invisible.
                if (answerShown)
                    Answered(false);
            });
        }

        private void Answered(bool correct)
        {
            // Detached before reporting so that a later audio event cannot reach a finished card.
            App.AudioPlayer.audioFinished -= AudioFinished;

            questionViewDelegate.QuestionAnswered(correct);
        }

        private void Play()
        {
            // Buttons stay disabled until AudioFinished, so no replay or grading can start during
            // playback.
            ButtonsEnabled = false;

            // Dimming applies only on iOS; elsewhere only the enabled state changes.
            if (App.IsIOS)
                PlayAndOkButtonOpacity = 0.5;

            PlayWordAudio(w);
        }

        private void AudioFinished(object sender, EventArgs args)
        {
            ButtonsEnabled = true;
            if (App.IsIOS)
                PlayAndOkButtonOpacity = 1;
        }
    }
}
