/*
 * Runs a four-button multiple-choice question about a word's kanji, in two rounds for mode
 * KjToKToE: the first round asks for the kana and the second asks for the English. SetUIForMode
 * sets the labels and fonts for the current round, LoadOptions fetches four option texts and the
 * correct index from Trickies, and ButtonHit either advances to the next round or finishes. On the
 * final correct pick, the word is spoken when audio speed is above zero, and AudioFinished reports
 * the result 300 ms after playback ends. With audio speed at zero, the result is reported at once.
 */
using System;
using System.Threading.Tasks;
using J5.Model;
using J5.Model.SQLEntities;
using J5.Utilities;

namespace J5.ViewModels.QuizViewModels
{
    public class KjWideButtonViewModel : KjWideButtonTwoSelectionViewModel
    {
        /// <summary>
        /// True while the options are kana words rather than English; LoadOptions picks its source
        /// from this flag.
        /// </summary>
        protected bool kanaOptions;
        private bool waitingForAudioToFinish;

        public KjWideButtonViewModel(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode, bool cramming)
            : base(questionViewDelegate, w, mode, cramming) { }

        protected override void SetUIForMode(QuizMode mode)
        {
            if (mode != QuizMode.KjToKToE)
                firstSelection = false;

            kanaOptions = firstSelection;

            questionViewDelegate.SetInstructionText("Which of these is...");
            TopLabelText = w.KJ;
            BottomLabelText = w.KShow;
            // The kana reading stays hidden during the first KjToKToE round, because that round's
            // options are kana.
            IsBottomLabelVisible = mode == QuizMode.KjAndKToE || (mode == QuizMode.KjToKToE && !firstSelection);
            FontFamily = kanaOptions ? App.KanaFont : App.EnglishFont;
        }

        protected override async Task LoadOptions()
        {
            var trickyData = kanaOptions
                ? await Trickies.KanaWords(w, cramming).ConfigureAwait(false)
                : await Trickies.Engs(w, cramming).ConfigureAwait(false);
            correctButtonNum = trickyData.CorrectNum;

            Button0Text = trickyData.OptionTexts[0];
            Button1Text = trickyData.OptionTexts[1];
            Button2Text = trickyData.OptionTexts[2];
            Button3Text = trickyData.OptionTexts[3];

            Button0Opacity = 1;
            Button1Opacity = 1;
            Button2Opacity = 1;
            Button3Opacity = 1;
        }

        protected override void ButtonHit(int buttonNum)
        {
            // Ignores taps once the final answer is in and the word is being spoken.
            if (waitingForAudioToFinish)
                return;

            if (buttonNum != correctButtonNum)
            {
                App.Vibrate();
                // A wrong pick in either round makes the final result incorrect, even though the
                // question carries on.
                answeredCorrectly = false;
                MakeBottonHalfVisible(buttonNum);
            }
            else if (firstSelection)
            {
                firstSelection = false;
                SetUIForMode(mode);
                LoadOptions().Forget();
            }
            else
            {
                for (var i = 0; i < 4; i++)
                    if (i != correctButtonNum)
                        MakeBottonHalfVisible(i);

                if (DB.Settings.AUDIOSPEED > 0)
                {
                    waitingForAudioToFinish = true;
                    PlayWordAudio(w);
                }
                else
                {
                    App.AudioPlayer.audioFinished -= AudioFinished;
                    questionViewDelegate.QuestionAnswered(answeredCorrectly);
                }
            }
        }

        protected override void AudioFinished(object sender, EventArgs args)
        {
            if (!waitingForAudioToFinish)
                return;

            App.AudioPlayer.audioFinished -= AudioFinished;

            Task.Run(async () =>
            {
                await Task.Delay(300).ConfigureAwait(false);

                questionViewDelegate.QuestionAnswered(answeredCorrectly);
            });
        }
    }
}
