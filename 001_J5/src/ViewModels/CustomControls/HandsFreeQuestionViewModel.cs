/*
 * Runs one hands-free review card for a vocabulary, grammar or conjugation item: it sets the
 * question and answer text, speaks the question at once, waits, reveals and speaks the answer,
 * waits again and then raises AudioFinishedPlaying so the host can move on. The steps are chained
 * through App.AudioPlayer.audioFinished. Each Show*Data method starts the question audio and
 * subscribes AudioFinished. AudioFinished unsubscribes itself and schedules either the answer
 * reveal or the completion event, using playingAnswer to tell the two finishes apart. Paused, set
 * by Pause, stops the chain at either wait.
 */
using J5.Helpers;
using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace J5.ViewModels.CustomControls
{
    public class HandsFreeQuestionViewModel : ViewModel
    {
        /// <summary>
        /// Each wait is a base amount plus a per-character amount times AnswerText.Length; for
        /// example, an English-to-Japanese card with a 4-character answer waits 1500 + 400 * 4 =
        /// 3100 ms before the answer is revealed.
        /// </summary>
        private static int Milli_Seconds_Base_Wait_After_Question = 1500; // 1.5 second
        private static int Milli_Seconds_Per_Mora_Wait_After_EToK_Question = 400; // 0.4 seconds
        private static int Milli_Seconds_Per_Mora_Wait_After_KTOE_Question = 100; // 0.1 seconds
        private static int Milli_Seconds_Base_Wait_After_Answer = 1000; // 1.0 second
        private static int Milli_Seconds_Per_Mora_Wait_After_Answer = 100; // 0.1 seconds
        /// <summary>
        /// TopHeight and BotHeight split this 110 into 44 and 66 (40% and 60%); only the vocabulary
        /// Japanese-to-English case gives the top box the larger 66.
        /// </summary>
        private static double Expected_Height_Of_Question_Area = 110.0; // the height of both boxes

        public ReviewData ReviewData;
        private bool playing;
        private bool playingAnswer;
        /// <summary>
        /// These are the answer audio sources. PlayAnswer uses the first non-empty one in the order
        /// audioFile (mp3 path), engAudio (English speech), jAudio (Japanese speech). Each
        /// Show*Data resets all three to empty before filling one.
        /// </summary>
        private string audioFile;
        private string engAudio;
        private string jAudio;
        /// <summary>
        /// AudioFinished and the delayed reveal both check this flag, and ShowAnswerAndPlayAudio
        /// sets it back to false.
        /// </summary>
        public bool Paused;
        public bool AnswerShown;
        private bool gotRight;
        private bool missedQuestion;
        private S sent;

        private string questionFontName;
        private string answerFontName;
        private string jQuestionText;
        private string answerText;
        private Color gotWrongTextColor;
        private Color missedQuestionColor;
        private double topHeight;
        private double botHeight;
        private double answerOpacity;

        public event EventHandler<EventArgs> AudioFinishedPlaying;
        public event EventHandler<EventArgs> GotWrongToggledTrue;
        public event EventHandler<EventArgs> GotWrongToggledFalse;
        public event EventHandler<EventArgs> MissedToggledTrue;
        public event EventHandler<EventArgs> MissedToggledFalse;

        public HandsFreeQuestionViewModel(INavigation navigation, ReviewData reviewData) 
            : base (navigation)
        {
            gotRight = true;
            ReviewData = reviewData;
            answerOpacity = 0.0;
            GotWrongTextColor = Color.White;
            MissedQuestionColor = Color.White;
            switch (reviewData.ProgType)
            {
                case ProgType.voc:
                {
                    ShowVocData();
                    break;
                }
                case ProgType.gram:
                {
                    // This blocks on the database query, then picks one sentence at random.
                    // random.Next(Count) yields an index from 0 to Count - 1, so the grammar point
                    // needs at least one sentence.
                    var sents = DB.GetSentsForGram(reviewData.Grammar.pk).GetAwaiter().GetResult();

                    Random random = new Random();
                    sent = sents[random.Next(sents.Count)];
                    ShowGramData();
                    break;
                }
                case ProgType.conj:
                {
                    ShowConjData();
                    break;
                }
            }
        }

        public void Pause()
        {
            Paused = true;
        }

        public Color ButtonBackgroundColor
        {
            get => (Color)Theme.ButtonBackgroundColor;
        }

        /// <summary>
        /// Each getter returns a new Command. QuestionHit replays the question, and AnswerHit
        /// replays the answer, which only sounds once AnswerShown is true.
        /// </summary>
        public ICommand QuestionHit { get => new Command(() =>
        {
            PlayQuestionAudio();
        }); }
        public ICommand AnswerHit { get => new Command(() =>
        {
            PlayAnswer();
        }); }
        /// <summary>
        /// Flips between right and wrong. Turning to wrong sets ReviewData.AnsweredIncorrectly and
        /// colours the text red; turning back restores white and raises GotWrongToggledFalse.
        /// </summary>
        public ICommand GotWrongButtonHit { get => new Command(() =>
        {
            gotRight = !gotRight;
            if (gotRight)
            {
                GotWrongTextColor = Color.White;
                GotWrongToggledFalse?.Invoke(this, new EventArgs());
            }
            else
            {
                ReviewData.AnsweredIncorrectly = true;
                GotWrongTextColor = (Color)Theme.FlatRed;
                GotWrongToggledTrue?.Invoke(this, new EventArgs());
            }
        }); }
        /// <summary>
        /// Same toggle pattern for a missed question, writing ReviewData.MissedQuestion and
        /// colouring the text orange.
        /// </summary>
        public ICommand DidntHearButtonHit { get => new Command(() =>
        {
            missedQuestion = !missedQuestion;
            if (missedQuestion)
            {
                ReviewData.MissedQuestion = true;
                MissedQuestionColor = (Color)Theme.FlatOrange;
                MissedToggledTrue?.Invoke(this, new EventArgs());
            }
            else
            {
                MissedQuestionColor = Color.White;
                MissedToggledFalse?.Invoke(this, new EventArgs());
            }
        }); }

        public string QuestionFontName
        {
            get => questionFontName;
            set => Set(ref questionFontName, value);
        }
        public string AnswerFontName
        {
            get => answerFontName;
            set => Set(ref answerFontName, value);
        }
        public string JQuestionText
        {
            get => jQuestionText;
            set => Set(ref jQuestionText, value);
        }
        public string AnswerText
        {
            get => answerText;
            set => Set(ref answerText, value);
        }
        public Color GotWrongTextColor
        {
            get => gotWrongTextColor;
            set => Set(ref gotWrongTextColor, value);
        }
        public Color MissedQuestionColor
        {
            get => missedQuestionColor;
            set => Set(ref missedQuestionColor, value);
        }

        public double TopHeight
        {
            get => topHeight;
            set => Set(ref topHeight, value);
        }
        public double BotHeight
        {
            get => botHeight;
            set => Set(ref botHeight, value);
        }
        public double AnswerOpacity
        {
            get => answerOpacity;
            set => Set(ref answerOpacity, value);
        }

        /// <summary>
        /// Handles the shared player's finish event and unsubscribes first, so one subscription
        /// covers one playback. The question's finish sets playingAnswer and, after the question
        /// wait, reveals the answer unless paused. The answer's finish clears the flag and, after
        /// 1000 + 100 * AnswerText.Length ms (1500 ms for a 5-character answer), raises
        /// AudioFinishedPlaying.
        /// </summary>
        private void AudioFinished(object sender, EventArgs args)
        {
            App.AudioPlayer.audioFinished -= AudioFinished;
            playing = false;
            if (!Paused)
            {
                if (playingAnswer)
                {
                    playingAnswer = false;
                    Task.Run(async () =>
                    {
                        await Task.Delay(Milli_Seconds_Base_Wait_After_Answer + Milli_Seconds_Per_Mora_Wait_After_Answer * AnswerText.Length);
                        App.AudioPlayer.audioFinished -= AudioFinished;
                        AudioFinishedPlaying?.Invoke(this, new EventArgs());
                    });
                }
                else
                {
                    playingAnswer = true;
                    Task.Run(async () =>
                    {
                        // Japanese answers get 400 ms per character and English answers 100 ms; a
                        // 20-character English answer waits 1500 + 2000 = 3500 ms.
                        await Task.Delay((ReviewData.EToK ? Milli_Seconds_Base_Wait_After_Question + Milli_Seconds_Per_Mora_Wait_After_EToK_Question * AnswerText.Length
                            : Milli_Seconds_Base_Wait_After_Question + Milli_Seconds_Per_Mora_Wait_After_KTOE_Question * AnswerText.Length));
                        // Pause may have been called during the delay; in that case the answer
                        // stays hidden and the chain ends here.
                        if (Paused)
                        {
                            return;
                        }
                        ShowAnswerAndPlayAudio();
                    });
                }
            }
        }

        /// <summary>
        /// Resubscribes before PlayAnswer so that the answer's finish reaches AudioFinished with
        /// playingAnswer already true. It also clears Paused so that finish continues the chain.
        /// </summary>
        public void ShowAnswerAndPlayAudio()
        {
            // AnswerOpacity is a bound property and this method is reached from a Task.Run
            // continuation, so the change is posted to the UI thread.
            Device.BeginInvokeOnMainThread(async () =>
            {
                AnswerOpacity = 1.0;
            });
            SetAudioSubscription();
            Paused = false;
            AnswerShown = true;
            PlayAnswer();
        }

        public void PlayAnswer()
        {
            if (AnswerShown)
            {
                if (!string.IsNullOrEmpty(audioFile))
                {
                    App.AudioPlayer.PlayMp3(audioFile);
                }
                else if (!string.IsNullOrEmpty(engAudio))
                {
                    App.AudioPlayer.PlayEng(engAudio);
                }
                else if (!string.IsNullOrEmpty(jAudio))
                {
                    App.AudioPlayer.Play(jAudio);
                }
            }
        }

        private void SetAudioSubscription()
        {
            System.Console.WriteLine("Audio subscription set for '" + JQuestionText + "'");
            playing = true;
            App.AudioPlayer.audioFinished += AudioFinished;
        }

        private void ShowVocData()
        {
            audioFile = "";
            engAudio = "";
            jAudio = "";
            // English-to-Japanese: the English question is spoken now. The answer will be the mp3
            // if the player can play it, otherwise the kana reading from the furigana string, or
            // the raw display text when no kana comes out.
            if (ReviewData.EToK)
            {
                TopHeight = Expected_Height_Of_Question_Area * 0.4;
                BotHeight = Expected_Height_Of_Question_Area * 0.6;
                QuestionFontName = App.EnglishFont;
                JQuestionText = ReviewData.W.ENG;
                AnswerFontName = App.KanjiFont;
                AnswerText = ReviewData.W.JShowWithNaIfAvail;
                Device.BeginInvokeOnMainThread(() => {
                });

                if (App.AudioPlayer.CanPlayMp3(ReviewData.W.AudioFile))
                {
                    questionEngAudioString = ReviewData.W.ENG;
                    App.AudioPlayer.PlayEng(ReviewData.W.ENG);
                    audioFile = ReviewData.W.AudioFile;
                }
                else
                {
                    questionEngAudioString = ReviewData.W.ENG;
                    App.AudioPlayer.PlayEng(ReviewData.W.ENG);

                    var e = FuriganaHelper.KanaFromFuriganaString(ReviewData.W.JShowWithNaIfAvail);
                    if (string.IsNullOrEmpty(e))
                    {
                        e = ReviewData.W.JShowWithNaIfAvail;
                    }
                    jAudio = e;
                }
            }
            else
            {
                // Japanese-to-English: the Japanese question plays now as mp3 or kana speech, and
                // the English text is kept as the answer audio.
                TopHeight = Expected_Height_Of_Question_Area * 0.6;
                BotHeight = Expected_Height_Of_Question_Area * 0.4;
                QuestionFontName = App.KanjiFont;
                JQuestionText = ReviewData.W.JShowWithNaIfAvail;
                AnswerFontName = App.EnglishFont;
                AnswerText = ReviewData.W.ENG;
                Device.BeginInvokeOnMainThread(() => {
                });
                if (App.AudioPlayer.CanPlayMp3(ReviewData.W.AudioFile))
                {
                    questionAudioFile = ReviewData.W.AudioFile;
                    App.AudioPlayer.PlayMp3(ReviewData.W.AudioFile);
                }
                else
                {
                    var e = FuriganaHelper.KanaFromFuriganaString(ReviewData.W.JShowWithNaIfAvail);
                    if (string.IsNullOrEmpty(e))
                    {
                        e = ReviewData.W.JShowWithNaIfAvail;
                    }
                    questionAudioJString = e;
                    App.AudioPlayer.Play(e);
                }
                engAudio = ReviewData.W.ENG;
            }
            SetAudioSubscription();
        }
        /// <summary>
        /// Question replay sources, read by PlayQuestionAudio in the order English speech, Japanese
        /// speech, mp3 file.
        /// </summary>
        private string questionEngAudioString;
        private string questionAudioJString;
        private string questionAudioFile;

        private void PlayQuestionAudio()
        {
            if (!string.IsNullOrEmpty(questionEngAudioString))
            {
                App.AudioPlayer.PlayEng(questionEngAudioString);
            }
            else if (!string.IsNullOrEmpty(questionAudioJString))
            {
                App.AudioPlayer.Play(questionAudioJString);
            }
            else if (!string.IsNullOrEmpty(questionAudioFile))
            {
                App.AudioPlayer.PlayMp3(questionAudioFile);
            }
        }

        /// <summary>
        /// Grammar cards use the randomly chosen sentence. Its words are joined into a furigana
        /// string, the commas and * markers added by CreateJDataFromSentData are removed, and the
        /// result is reduced to its kanji form, or to kana when no kanji form comes out.
        /// </summary>
        private void ShowGramData()
        {
            audioFile = "";
            engAudio = "";
            jAudio = "";
            TopHeight = Expected_Height_Of_Question_Area * 0.4;
            BotHeight = Expected_Height_Of_Question_Area * 0.6;
            JQuestionText = sent.e;
            System.Console.WriteLine(sent.e);
            var sentData = new SentData(sent);
            var displayString = SentPickerViewModel.CreateJDataFromSentData(sentData).Replace(",", "").Replace("*", "");
            var kanji = FuriganaHelper.KanjiFromFuriganaString(displayString);
            if (string.IsNullOrEmpty(kanji))
            {
                kanji = FuriganaHelper.KanaFromFuriganaString(displayString);
            }

            // Recorded audio is used only when both the male and the female file exist.
            // VOICEGENDER 0 selects _M and any other value selects _F; for example, level 2,
            // sentence 15 with VOICEGENDER 1 gives "Lvl2/s15_F.mp3". Otherwise the kanji text is
            // spoken.
            var audioPathM = string.Format("Lvl{0}/s{1}_M.mp3", sentData.S.lvl, sentData.S.id);
            var audioPathF = string.Format("Lvl{0}/s{1}_F.mp3", sentData.S.lvl, sentData.S.id);
            var jAudioString = "";
            var newAudioFile = "";
            if (App.AudioPlayer.CanPlayMp3(audioPathM) && App.AudioPlayer.CanPlayMp3(audioPathF))
            {
                var gender = DB.Settings.VOICEGENDER == 0 ? "M" : "F";
                if (gender == "M")
                {
                    newAudioFile = audioPathM;
                }
                else
                {
                    newAudioFile = audioPathF;
                }
            }
            else
            {
                jAudioString = kanji;
            }

            // One answer source is set: the recorded file if one was chosen, else the Japanese
            // speech text. In the Japanese-to-English branch, that same choice plays at once as
            // the question.
            if (ReviewData.EToK)
            {
                JQuestionText = sent.e;
                AnswerText = kanji;
                questionEngAudioString = sent.e;
                App.AudioPlayer.PlayEng(sent.e);
                if (string.IsNullOrEmpty(newAudioFile))
                {
                    jAudio = jAudioString;
                }
                else
                {
                    audioFile = newAudioFile;
                }
            }
            else
            {
                JQuestionText = kanji;
                AnswerText = sent.e;
                engAudio = sent.e;
                if (string.IsNullOrEmpty(newAudioFile))
                {
                    App.AudioPlayer.Play(kanji);
                }
                else
                {
                    App.AudioPlayer.PlayMp3(newAudioFile);
                }
            }
            SetAudioSubscription();
        }

        private void ShowConjData()
        {
            audioFile = "";
            engAudio = "";
            jAudio = "";
            TopHeight = Expected_Height_Of_Question_Area * 0.4;
            BotHeight = Expected_Height_Of_Question_Area * 0.6;
            JQuestionText = ReviewData.W.ENG;
            AnswerText = ReviewData.W.JShowWithNaIfAvail;
            // The displayed English keeps any て, while the speech gets "te" in its place.
            App.AudioPlayer.PlayEng(ReviewData.W.ENG.Replace("て", "te"));
            if (App.AudioPlayer.CanPlayMp3(ReviewData.W.AudioFile))
            {
                audioFile = ReviewData.W.AudioFile;
            }
            else
            {
                // Unlike the vocabulary path, the spoken fallback here is the kanji form of the
                // furigana string, then the raw display text.
                var e = FuriganaHelper.KanjiFromFuriganaString(ReviewData.W.JShowWithNaIfAvail);
                if (string.IsNullOrEmpty(e))
                {
                    e = ReviewData.W.JShowWithNaIfAvail;
                }
                jAudio = e;
            }
            SetAudioSubscription();
        }

    }
}
