/*
 * Runs one conjugation question. The constructor fills the prompt and the three picker columns
 * from a ConjTrickyData, and the view reports the pick through ConjPickerDoneCorrect or
 * ConjPickerDoneWrong. Answered then hides the picker, reveals the answer and play button, turns
 * the hint button into an OK button and may start audio at once. While audio plays,
 * OKButtonEnabled stays false until the player's audioFinished event restores it. HintButtonHit
 * shows a hint before an answer; after one, it reports the stored result to the question delegate.
 */
using J5.Helpers;
using J5.Model;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace J5.ViewModels.QuizViewModels
{
    public partial class ConjPickerViewModel : QuizViewModelBase
    {
        IQuestionViewDelegate questionViewDelegate;
        readonly ConjCramQuizModel conjCramQuizModel;
        readonly J5.Model.SQLEntities.W w;
        bool cramming;
        int correctButtonNum;
        /// <summary>
        /// Starts true and is overwritten by Answered. HintButtonHit reports it only after Answered
        /// has set showingOkButton.
        /// </summary>
        bool answeredCorrectly = true;
        ConjTrickyData trickyData;
        bool showingOkButton;

        string questionText;
        string questionFont;
        string stemsCsv;
        string midsCsv;
        string endingsCsv;
        string hintButtonText;
        string answerLabelText;
        bool isFuriganaVisible;
        bool isConjPickerVisible;
        bool isPlayButtonVisible;
        bool oKButtonEnabled;
        double playAndOkButtonOpacity;
        bool hintButtonVisible;
        int conjPickerStartRow;
        Color hintButtonColor;

        public ConjPickerViewModel(IQuestionViewDelegate questionViewDelegate, ConjCramQuizModel conjCramQuizModel, ConjTrickyData trickyData)
        {
            this.questionViewDelegate = questionViewDelegate;
            this.conjCramQuizModel = conjCramQuizModel;
            this.trickyData = trickyData;

            QuestionText = trickyData.Eng;
            QuestionFont = App.EnglishFont;
            StemsCsv = trickyData.Stems;
            MidsCsv = trickyData.Mids;
            EndingsCsv = trickyData.Endings;
            questionViewDelegate.SetInstructionText("Select the pronunciation..");
            AnswerLabelText = "";
            IsPlayButtonVisible = false;
            IsConjPickerVisible = true;
            HintButtonText = "Show Hint";
            HintButtonColor = Theme.CautionButtonColor;
            OKButtonEnabled = true;
            PlayAndOkButtonOpacity = 1;
            // The start row and the button visibility both follow HintAvailable: row 5 with the
            // hint button shown, or row 6 without it.
            ConjPickerStartRow = conjCramQuizModel.HintAvailable() ? 5 : 6;
            HintButtonVisible = conjCramQuizModel.HintAvailable();
        }

        void Answered(bool answeredCorrectly)
        {
            this.answeredCorrectly = answeredCorrectly;
            showingOkButton = true;
            // Shown even when no hint was available, because after an answer this button acts as
            // OK.
            HintButtonVisible = true;
            HintButtonText = "OK";
            HintButtonColor = Theme.AffirmativeButtonColor;
            IsConjPickerVisible = false;
            // The answer text, furigana and play button are set through the main thread, while the
            // properties above are set on the calling thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                AnswerLabelText = trickyData.Answer;
                IsFuriganaVisible = true;
                IsPlayButtonVisible = true;
            });
            // An AUDIOSPEED of 0 or less skips automatic playback, though the play button still
            // replays the audio.
            if (DB.Settings.AUDIOSPEED > 0)
            {
                _ = System.Threading.Tasks.Task.Run(() =>
                {
                    Play();
                }).ConfigureAwait(false);
            }
        }

        void Play()
        {
            // OKButtonEnabled stays false and the opacity stays at 0.5 until AudioFinished runs
            // MakeOKButtonVisibleAndEnabled, which sets them back to true and 1.
            OKButtonEnabled = false;
            PlayAndOkButtonOpacity = 0.5;
            // Paired with the removal in AudioFinished, so the handler stays attached only while a
            // playback started here is pending.
            App.AudioPlayer.audioFinished += AudioFinished;
            // AudioFile is split on '|', so "3|42" gives lvl "Lvl3" and fnum "42". Any other
            // number of parts passes two empty strings, and AudioFailSafe is passed along as well.
            var file = trickyData.AudioFile.Split('|');
            var lvl = file.Length == 2 ? "Lvl" + file[0] : "";
            var fnum = file.Length == 2 ? file[1] : "";
            PlayFile(lvl, fnum, trickyData.AudioFailSafe);
        }

        /// <summary>
        /// Detaches itself first, so that later audioFinished events do not call it again, then
        /// restores the OK state from a background task.
        /// </summary>
        void AudioFinished(object sender, EventArgs args)
        {
            App.AudioPlayer.audioFinished -= AudioFinished;
            _ = System.Threading.Tasks.Task.Run(() =>
            {
                MakeOKButtonVisibleAndEnabled();
            }).ConfigureAwait(false);
        }

        void MakeOKButtonVisibleAndEnabled()
        {
            OKButtonEnabled = true;
            PlayAndOkButtonOpacity = 1;
        }

        public string QuestionText {
            get => questionText;
            set => Set(ref questionText, value);
        }

        public string QuestionFont {
            get => questionFont;
            set => Set(ref questionFont, value);
        }

        public string StemsCsv {
            get => stemsCsv;
            set => Set(ref stemsCsv, value);
        }

        public string MidsCsv {
            get => midsCsv;
            set => Set(ref midsCsv, value);
        }

        public string EndingsCsv {
            get => endingsCsv;
            set => Set(ref endingsCsv, value);
        }

        public Color HintButtonColor {
            get => hintButtonColor;
            set => Set(ref hintButtonColor, value);
        }

        public string HintButtonText {
            get => hintButtonText;
            set => Set(ref hintButtonText, value);
        }

        public string AnswerLabelText
        {
            get => answerLabelText;
            set => Set(ref answerLabelText, value);
        }

        public bool IsFuriganaVisible {

            get => isFuriganaVisible;
            set => Set(ref isFuriganaVisible, value);
        }

        public bool IsConjPickerVisible {
            get => isConjPickerVisible;
            set => Set(ref isConjPickerVisible, value);
        }

        public bool IsPlayButtonVisible {
            get => isPlayButtonVisible;
            set => Set(ref isPlayButtonVisible, value);
        }

        public bool OKButtonEnabled {
            get => oKButtonEnabled;
            set => Set(ref oKButtonEnabled, value);
        }

        public double PlayAndOkButtonOpacity {
            get => playAndOkButtonOpacity;
            set => Set(ref playAndOkButtonOpacity, value);
        }

        public bool HintButtonVisible {
            get => hintButtonVisible;
            set => Set(ref hintButtonVisible, value);
        }

        public int ConjPickerStartRow {
            get => conjPickerStartRow;
            set => Set(ref conjPickerStartRow, value);
        }

        public ICommand ConjPickerDoneCorrect {
            get {
                return new Command(() =>
                {
                    Answered(true);
                });
            }
        }

        public ICommand ConjPickerDoneWrong {
            get {
                return new Command(() =>
                {
                    Answered(false);
                });
            }
        }

        public ICommand HintButtonHit {
            get {
                return new Command(() =>
                {
                    // Before an answer this asks the quiz model for a hint. After Answered it acts
                    // as OK and passes the stored result to the question delegate.
                    if (showingOkButton)
                    {
                        questionViewDelegate.QuestionAnswered(answeredCorrectly);
                    }
                    else
                    {
                        conjCramQuizModel.ShowHint();
                    }
                });
            }
        }

        public ICommand PlayButtonHit {
            get {
                return new Command(() =>
                {
                    // Replays the answer audio, again disabling the OK state until playback
                    // finishes.
                    Play();
                });
            }
        }

    }
}
