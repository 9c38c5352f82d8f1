/*
 * Shows a word to memorize with its English, kana and any subtype note, plays its audio and offers
 * one button per character of the kana-stripped KJ that opens that character's readings page. The
 * constructor subscribes to audio finish, sets the instruction, plays audio if the setting is on
 * and fills the character buttons on a background task, posting UI writes back to the main thread.
 * OK is disabled while audio plays, and pressing it always reports the step as answered correctly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Helpers;
using J5.Model;
using J5.Model.SQLEntities;
using Xamarin.Forms;
using SQLEntities = J5.Model.SQLEntities;

namespace J5.ViewModels.QuizViewModels
{
    public class KjShowViewModel : QuizSubViewModel
    {
        private IQuestionViewDelegate questionViewDelegate;

        private SQLEntities.W w;

        private string reading1ButtonText, reading2ButtonText, reading3ButtonText, reading4ButtonText, reading5ButtonText;

        /// <summary>
        /// Filled once, in ShowReadingsButtons, with one string per character; the reading commands
        /// index into it by position.
        /// </summary>
        List<string> kanjis = new List<string>();

        private bool oneReadingButtonVisible,
            twoReadingButtonsVisible,
            threeReadingButtonsVisible,
            fourReadingButtonsVisible,
            fiveReadingButtonsVisible;

        /// <summary>
        /// Counts of 1 to 5 each set exactly one visibility flag, while 0 or more than 5 set none.
        /// Example: three characters set texts 1 to 3 and ThreeReadingButtonsVisible. Texts 1 and 2
        /// are set only for two or more characters, so with one character only the flag changes.
        /// </summary>
        private void ShowReadingsButtons()
        {
            // The split runs on a thread-pool task, so kanjis may still be empty for a moment
            // after the constructor returns; each property write is posted to the main thread.
            Task.Run(() =>
            {
                KanaHelper.StringWithoutKanas(w.KJ)
                    .ToCharArray()
                    .ToList()
                    .ForEach(o => kanjis.Add(o.ToString()));

                if (kanjis.Count > 1)
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Reading1ButtonText = kanjis[0].ToString();
                        Reading2ButtonText = kanjis[1].ToString();
                    });
                }
                if (kanjis.Count > 2)
                    Device.BeginInvokeOnMainThread(() => Reading3ButtonText = kanjis[2].ToString());
                if (kanjis.Count > 3)
                    Device.BeginInvokeOnMainThread(() => Reading4ButtonText = kanjis[3].ToString());
                if (kanjis.Count > 4)
                    Device.BeginInvokeOnMainThread(() => Reading5ButtonText = kanjis[4].ToString());

                if (kanjis.Count == 1)
                    Device.BeginInvokeOnMainThread(() => OneReadingButtonVisible = true);
                else if (kanjis.Count == 2)
                    Device.BeginInvokeOnMainThread(() => TwoReadingButtonsVisible = true);
                else if (kanjis.Count == 3)
                    Device.BeginInvokeOnMainThread(() => ThreeReadingButtonsVisible = true);
                else if (kanjis.Count == 4)
                    Device.BeginInvokeOnMainThread(() => FourReadingButtonsVisible = true);
                else if (kanjis.Count == 5)
                    Device.BeginInvokeOnMainThread(() => FiveReadingButtonsVisible = true);
            });
        }

        public string Reading1ButtonText
        {
            get => reading1ButtonText;
            set => Set(ref reading1ButtonText, value);
        }
        public string Reading2ButtonText
        {
            get => reading2ButtonText;
            set => Set(ref reading2ButtonText, value);
        }
        public string Reading3ButtonText
        {
            get => reading3ButtonText;
            set => Set(ref reading3ButtonText, value);
        }
        public string Reading4ButtonText
        {
            get => reading4ButtonText;
            set => Set(ref reading4ButtonText, value);
        }
        public string Reading5ButtonText
        {
            get => reading5ButtonText;
            set => Set(ref reading5ButtonText, value);
        }

        public bool OneReadingButtonVisible
        {
            get => oneReadingButtonVisible;
            set => Set(ref oneReadingButtonVisible, value);
        }
        public bool TwoReadingButtonsVisible
        {
            get => twoReadingButtonsVisible;
            set => Set(ref twoReadingButtonsVisible, value);
        }
        public bool ThreeReadingButtonsVisible
        {
            get => threeReadingButtonsVisible;
            set => Set(ref threeReadingButtonsVisible, value);

        }
        public bool FourReadingButtonsVisible
        {
            get => fourReadingButtonsVisible;
            set => Set(ref fourReadingButtonsVisible, value);

        }
        public bool FiveReadingButtonsVisible
        {
            get => fiveReadingButtonsVisible;
            set => Set(ref fiveReadingButtonsVisible, value);
        }

        /// <summary>
        /// Hands the single character to the delegate, which moves to the readings page.
        /// </summary>
        private void ShowReadingsForKanji(string kj)
        {
            questionViewDelegate.SegueToReadingsPage(kj);
        }

        /// <summary>
        /// Uses the first character like OneReadingsButtonHit. Each of these commands indexes
        /// kanjis directly, so the Nth command needs at least N characters.
        /// </summary>
        public ICommand AllReadingsButtonHit
        {
            get => new Command(() =>
            {
                ShowReadingsForKanji(kanjis[0]);
            });
        }

        public ICommand OneReadingsButtonHit
        {
            get => new Command(() =>
            {
                ShowReadingsForKanji(kanjis[0]);
            });
        }



        public ICommand TwoReadingsButtonHit
        {
            get => new Command(() =>
            {
                ShowReadingsForKanji(kanjis[1]);
            });
        }

        public ICommand ThreeReadingsButtonHit
        {
            get => new Command(() =>
            {
                ShowReadingsForKanji(kanjis[2]);
            });
        }
        public ICommand FourReadingsButtonHit
        {
            get =>  new Command(() =>
            {
                ShowReadingsForKanji(kanjis[3]);
            });
        }

        public ICommand FiveReadingsButtonHit
        {
            get => new Command(() =>
            {
                ShowReadingsForKanji(kanjis[4]);
            });

        }

        public string J
        {
            get => w.J;
        }

        public string Kj
        {
            get => w.KJ;
        }

        public string K
        {
            get => w.KShow;
        }

        public string Eng
        {
            get => w.ENG;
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

        double playAndOkButtonOpacity = 1;
        public double PlayAndOkButtonOpacity
        {
            get => playAndOkButtonOpacity;
            set => Set(ref playAndOkButtonOpacity, value);
        }

        /// <summary>
        /// Starts enabled, so with audio off OK can be pressed at once.
        /// </summary>
        bool okButtonEnabled = true;

        public bool OKButtonEnabled
        {
            get => okButtonEnabled;
            set => Set(ref okButtonEnabled, value);
        }

        public ICommand OkButtonHit
        {
            get => new Command(() =>
            {
                // Unsubscribes from audio finish before reporting, and always reports true.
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

        /// <summary>
        /// Disables OK until AudioFinished; the dimming applies only on iOS.
        /// </summary>
        private void Play()
        {
            OKButtonEnabled = false;

            if (App.IsIOS)
                PlayAndOkButtonOpacity = 0.5;

            App.AudioPlayer.Play(w);
        }

        private void AudioFinished(object sender, EventArgs args)
        {
            OKButtonEnabled = true;
            if (App.IsIOS)
                PlayAndOkButtonOpacity = 1;
        }

        /// <summary>
        /// Subscribes to audio finish before Play is called, so the end of the automatic playback
        /// re-enables OK.
        /// </summary>
        public KjShowViewModel(IQuestionViewDelegate questionViewDelegate, SQLEntities.W w)
        {
            this.questionViewDelegate = questionViewDelegate;
            this.w = w;

            App.AudioPlayer.audioFinished += AudioFinished;

            questionViewDelegate.SetInstructionText("Memorize this word...");

            if (DB.Settings.AUDIOSPEED > 0)
                Play();

            ShowReadingsButtons();
        }
    }
}
