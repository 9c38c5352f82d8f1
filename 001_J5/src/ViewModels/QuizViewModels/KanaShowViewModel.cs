/*
 * Shows one kana for memorizing, exposes its J and E for binding, and counts it as correct when OK
 * is pressed. Playing k.E disables OK until AudioFinished re-enables it, and the opacity dimming
 * happens only on iOS. Both event subscriptions made in the constructor are removed either when OK
 * is pressed or when the quiz raises QuizWillClose, whichever comes first.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using J5.Model;
using J5.Model.SQLEntities;

namespace J5.ViewModels.QuizViewModels
{
    public class KanaShowViewModel : QuizViewModelBase
    {
        private K k;
        private IQuestionViewDelegate questionViewDelegate;
        /// <summary>
        /// OK starts enabled at full opacity, but when AUDIOSPEED &gt; 0 the constructor plays at
        /// once, so OK is disabled until that audio ends.
        /// </summary>
        private bool okButtonEnabled = true;
        private double playAndOkButtonOpacity = 1;
        
        public KanaShowViewModel(IQuestionViewDelegate questionViewDelegate, K k)
        {
            this.questionViewDelegate = questionViewDelegate;

            this.k = k;

            // Subscribed before auto-play starts so the end of that first playback re-enables OK.
            App.AudioPlayer.audioFinished += AudioFinished;
            this.questionViewDelegate.QuizWillClose += QuestionViewDelegate_QuizWillClose;

            questionViewDelegate.SetInstructionText("Memorize this character...");

            if(DB.Settings.AUDIOSPEED > 0)
                Play();
        }

        public string J
        {
            get
            {
                return k.J;
            }
        }

        public string E
        {
            get
            {
                return k.E;
            }
        }

        public ICommand OkButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    UnsubscribeEvents();

                    // Always reports true; this screen has no wrong answer.
                    questionViewDelegate.QuestionAnswered(true);
                });
            }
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

        public ICommand PlayButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    Play();
                });
            }
        }

        private void Play()
        {
            OKButtonEnabled = false;

            if (App.IsIOS)
            {
                PlayAndOkButtonOpacity = 0.5;
            }

            PlayKana(E);
        }

        private void AudioFinished(object sender, EventArgs args)
        {
            OKButtonEnabled = true;

            if (App.IsIOS)
            {
                PlayAndOkButtonOpacity = 1;
            }
        }

        private void UnsubscribeEvents()
        {
            App.AudioPlayer.audioFinished -= AudioFinished;
            questionViewDelegate.QuizWillClose -= QuestionViewDelegate_QuizWillClose;
        }

        private void QuestionViewDelegate_QuizWillClose(object sender, EventArgs args)
        {
            UnsubscribeEvents();
        }
    }
}
