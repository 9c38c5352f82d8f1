/*
 * Drives a quiz step that only shows a word's kana, English and optional note for memorizing, so
 * no wrong answer is possible. The constructor subscribes to the shared audio player's
 * audioFinished event and, when audio speed is above zero, plays the word at once. While audio
 * plays, the OK button is disabled, and AudioFinished enables it again. Pressing OK unsubscribes
 * from the event and reports the question as answered correctly.
 */
using System;
using System.Windows.Input;
using J5.Model;
using J5.Model.SQLEntities;
using Xamarin.Forms;

namespace J5.ViewModels.QuizViewModels
{
    public class KOnlyShowViewModel : QuizSubViewModel
    {
        private IQuestionViewDelegate questionViewDelegate;
        private W w;
        private double playAndOkButtonOpacity = 1;
        private bool okButtonEnabled = true;

        public KOnlyShowViewModel(IQuestionViewDelegate questionViewDelegate, W w)
        {
            this.questionViewDelegate = questionViewDelegate;
            this.w = w;

            // The handler is removed only in OkButtonHit, so it stays attached until OK is
            // pressed.
            App.AudioPlayer.audioFinished += AudioFinished;

            questionViewDelegate.SetInstructionText("Memorize this word...");

            if (DB.Settings.AUDIOSPEED > 0)
                Play();
        }

        public string K
        {
            get => w.KShow;
        }

        public string Eng
        {
            get => w.ENG;
        }

        public string SpecialNote
        {
            // A null or empty SUBTYPE yields an empty string rather than null.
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

        public bool OKButtonEnabled
        {
            get => okButtonEnabled;
            set => Set(ref okButtonEnabled, value);
        }

        public ICommand OkButtonHit
        {
            get => new Command(() =>
            {
                App.AudioPlayer.audioFinished -= AudioFinished;

                questionViewDelegate.QuestionAnswered(true);
            });
        }

        public ICommand PlayButtonHit
        {
            get => new Command(() =>
            {
                Play();
            });
        }

        private void Play()
        {
            OKButtonEnabled = false;

            // Only iOS dims the buttons; on other platforms only OKButtonEnabled changes.
            if (App.IsIOS)
                PlayAndOkButtonOpacity = 0.5;

            PlayWordAudio(w);
        }

        private void AudioFinished(object sender, EventArgs args)
        {
            OKButtonEnabled = true;
            if (App.IsIOS)
                PlayAndOkButtonOpacity = 1;
        }
    }
}
