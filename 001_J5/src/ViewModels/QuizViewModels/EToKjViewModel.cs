/*
 * Runs one multiple-choice question that shows w.ENG and takes an answer either from four buttons
 * or from a picker through two commands. The constructor starts LoadOptions in the background,
 * which fills the four button texts, records the correct button and raises every opacity to 1 on
 * the main thread. Button hits dim choices and can clear answeredCorrectly. Once answered,
 * PlayAudioOrExit either plays the word audio and reports from AudioFinished after it ends, or
 * reports at once through questionViewDelegate.QuestionAnswered.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using J5.Model;
using J5.Model.SQLEntities;

namespace J5.ViewModels.QuizViewModels
{
    public class EToKjViewModel : QuizViewModelBase
    {
        private IQuestionViewDelegate questionViewDelegate;
        private W w;
        private bool cramming;
        /// <summary>
        /// Starts true, and ButtonHit only ever sets it false, so one wrong tap before the right
        /// one still reports the question as missed; PickerDone overwrites it either way.
        /// </summary>
        private bool answeredCorrectly = true;
        /// <summary>
        /// One-based number of the correct button, set in LoadOptions; it stays 0 until then, so no
        /// button matches before the options arrive.
        /// </summary>
        private int correctButtonNum;

        public EToKjViewModel(IQuestionViewDelegate questionViewDelegate, W w, bool cramming)
        {
            this.questionViewDelegate = questionViewDelegate;
            this.w = w;
            this.cramming = cramming;

            CorrectJ = w.JShowWithNaIfAvail;

            // Fire-and-forget: the constructor returns before the options exist, and the buttons
            // keep their default opacity of 0 until LoadOptions sets them to 1.
            var _ = Task.Run(async () =>
            {
                await LoadOptions();
            });
        }

        public string QuestionText
        {
            get
            {
                return w.ENG;
            }
        }

        /// <summary>
        /// Exactly one of this and ShowWideButtons is true, split on KJ length: a length of 3 gives
        /// square buttons and a length of 4 gives wide ones.
        /// </summary>
        public bool ShowSquareButtons
        {
            get
            {
                //if KJ is ≤3 letters
                return (w.KJ.Length <= 3);
            }
        }

        public bool ShowWideButtons
        {
            get
            {
                //if KJ is more
                return (w.KJ.Length > 3);
            }
        }

        private string button1Text;
        public string Button1Text
        {
            get { return button1Text; }
            set { Set(ref button1Text, value); }
        }

        private string button2Text;
        public string Button2Text
        {
            get { return button2Text; }
            set { Set(ref button2Text, value); }
        }

        private string button3Text;
        public string Button3Text
        {
            get { return button3Text; }
            set { Set(ref button3Text, value); }
        }

        private string button4Text;
        public string Button4Text
        {
            get { return button4Text; }
            set { Set(ref button4Text, value); }
        }


        private double button1Opacity;
        public double Button1Opacity
        {
            get { return button1Opacity; }
            set { Set(ref button1Opacity, value); }
        }

        private double button2Opacity;
        public double Button2Opacity
        {
            get { return button2Opacity; }
            set { Set(ref button2Opacity, value); }
        }

        private double button3Opacity;
        public double Button3Opacity
        {
            get { return button3Opacity; }
            set { Set(ref button3Opacity, value); }
        }

        private double button4Opacity;
        public double Button4Opacity
        {
            get { return button4Opacity; }
            set { Set(ref button4Opacity, value); }
        }

        private string correctJ;
        public string CorrectJ
        {
            get { return correctJ; }
            set { Set(ref correctJ, value); }
        }

        /// <summary>
        /// Each read of a command property builds a new Command; these two report a picker result
        /// rather than a button choice.
        /// </summary>
        public ICommand FourButtonPickerDoneCorrect
        {
            get
            {
                return new Command(() =>
                {
                    PickerDone(true);
                });
            }
        }

        public ICommand FourButtonPickerDoneWrong
        {
            get
            {
                return new Command(() =>
                {
                    PickerDone(false);
                });
            }
        }

        public ICommand Button1Hit
        {
            get
            {
                return new Command(() =>
                {
                    ButtonHit(1);
                });
            }
        }

        public ICommand Button2Hit
        {
            get
            {
                return new Command(() =>
                {
                    ButtonHit(2);
                });
            }
        }

        public ICommand Button3Hit
        {
            get
            {
                return new Command(() =>
                {
                    ButtonHit(3);
                });
            }
        }

        public ICommand Button4Hit
        {
            get
            {
                return new Command(() =>
                {
                    ButtonHit(4);
                });
            }
        }

        /// <summary>
        /// Example: the correct button is 3 and the user taps 2, then 3. The first tap vibrates,
        /// sets answeredCorrectly false and dims button 2. The second tap dims 1, 2 and 4 and
        /// finishes with a result of false.
        /// </summary>
        protected void ButtonHit(int buttonNum)
        {
            if (buttonNum == correctButtonNum)
            {
                if (correctButtonNum != 1)
                {
                    MakeBottonHalfVisible(1);
                }

                if (correctButtonNum != 2)
                {
                    MakeBottonHalfVisible(2);
                }

                if (correctButtonNum != 3)
                {
                    MakeBottonHalfVisible(3);
                }

                if (correctButtonNum != 4)
                {
                    MakeBottonHalfVisible(4);
                }

                PlayAudioOrExit();
            }
            else
            {
                App.Vibration.Vibrate();
                answeredCorrectly = false;

                MakeBottonHalfVisible(buttonNum);
            }
        }

        protected void MakeBottonHalfVisible(int buttonNum)
        {
            switch (buttonNum)
            {
                case 1:
                    Button1Opacity = 0.15;
                    break;

                case 2:
                    Button2Opacity = 0.15;
                    break;

                case 3:
                    Button3Opacity = 0.15;
                    break;

                case 4:
                    Button4Opacity = 0.15;
                    break;
            }
        }

        /// <summary>
        /// Unlike ButtonHit, this sets the result outright, so the picker's verdict replaces any
        /// earlier wrong tap.
        /// </summary>
        private void PickerDone(bool correct)
        {
            answeredCorrectly = correct;

            PlayAudioOrExit();
        }

        public bool IsSpecialNoteVisible
        {
            get { return false; }
        }

        protected async Task LoadOptions()
        {
            // The result must hold at least four OptionTexts and a zero-based CorrectNum; the +1
            // below maps it onto Button1 to Button4.
            var data = await Trickies.Js(w, cramming);

            var qd = data;

            // The property setters raise binding notifications, so the updates run on the UI
            // thread rather than on the Task.Run thread that awaited the data.
            Device.BeginInvokeOnMainThread(() =>
            {
                correctButtonNum = qd.CorrectNum + 1;

                Button1Text = qd.OptionTexts[0];

                Button2Text = qd.OptionTexts[1];

                Button3Text = qd.OptionTexts[2];

                Button4Text = qd.OptionTexts[3];

                Button1Opacity = 1;
                Button2Opacity = 1;
                Button3Opacity = 1;
                Button4Opacity = 1;
            });
        }

        private void PlayAudioOrExit()
        {
            if (DB.Settings.AUDIOSPEED > 0)
            {
                // Removing before adding keeps at most one subscription from this instance if an
                // answer path runs twice, so one audio end does not report twice.
                App.AudioPlayer.audioFinished -= AudioFinished;
                App.AudioPlayer.audioFinished += AudioFinished;
                PlayWordAudio(w);
            }
            else
            {
                questionViewDelegate.QuestionAnswered(answeredCorrectly);
            }
        }

        /// <summary>
        /// Unsubscribes first so later audio does not report this question again, then waits 300 ms
        /// off the UI thread before reporting.
        /// </summary>
        private void AudioFinished(object sender, EventArgs args)
        {
            App.AudioPlayer.audioFinished -= AudioFinished;

            Task.Run(async () =>
            {
                await Task.Delay(300);

                questionViewDelegate.QuestionAnswered(answeredCorrectly);
            });
        }
    }
}
