/*
 * Sets up a sentence-building quiz question and the audio helpers used by quiz screens.
 * SentPickerViewModel turns a sentence's word list into a comma-separated string of correct tiles
 * (CorrectData) and a string of distractor words (IncorrectData). It drives one button that starts
 * as "Show Hint" and becomes "OK" once the sentence is done, plus a play button that replays the
 * sentence audio. Playback completion arrives through App.AudioPlayer.audioFinished, which is
 * subscribed in the constructor and removed when OK reports the answer. QuizViewModelBase forwards
 * font changes and picks recorded mp3 files by voice gender, falling back to speech.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Linq;
using J5.Model;
using Xamarin.Forms;
using J5.Model.SQLEntities;

namespace J5.ViewModels.QuizViewModels
{
    public class SentPickerViewModel : QuizViewModelBase
    {
        /// <summary>
        /// Joins the words with commas. "。" and "、" become "*。" and "*、", a word with an empty J is
        /// written as its K, and any other word as its JShow; for example, two words and a period
        /// give "w1,w2,*。". An empty list gives an empty string.
        /// </summary>
        public static string CreateJDataFromSentData(SentData sentData)
        {
            var correctDataTemp = "";
            var comma = "";
            sentData.Ws.ForEach(o =>
            {
                var word = o.K == "。" ? "*。" : o.K == "、" ? "*、" : o.J == "" ? o.K : o.JShow;
                correctDataTemp += comma + word;
                comma = ",";
            });

            return correctDataTemp;
        }

        public void HintClosed()
        {
        }

        public SentPickerViewModel(IQuestionViewDelegate questionViewDelegate, GramCramQuizModel gramCramQuizModel, SentData sentData, int progress)
        {
            try
            {
                OKButtonEnabled = false;
                this.questionViewDelegate = questionViewDelegate;
                this.gramCramQuizModel = gramCramQuizModel;
                this.sentData = sentData;

                // A ";" splits the English prompt into a top line and a bottom line, using only
                // the first two parts; without one, the whole prompt goes into questionSent.
                if (sentData.S.e.Contains(";"))
                {
                    var strArr = sentData.S.e.Split(";");
                    questionSentTop = strArr[0];
                    questionSentBottom = strArr[1];
                }
                else
                {
                    questionSent = sentData.S.e;
                }
                Note = sentData.S.note == null ? "" : sentData.S.note;
                NoteVisible = !string.IsNullOrEmpty(sentData.S.note);
                answerSent = "";
                answerVisible = false;
                audioString = "";
                PlayButtonOpacity = 0.0;
                OkHintButtonOpacity = 0.0;
                Console.WriteLine(String.Format("ws count: {0}", sentData.Ws.Count));

                // this.sentData must already be assigned here, because GetIncorrectData iterates
                // that field rather than its parameter.
                CorrectData = CreateJDataFromSentData(sentData);
                IncorrectData = GetIncorrectData(sentData.Ws);

                // answerSent takes each word's KJ, or its K when KJ is empty, with no separator.
                // audioString concatenates every K for the speech fallback.
                sentData.Ws.ForEach(o =>
                {
                    if (string.IsNullOrEmpty(o.KJ))
                    {
                        var comma = "";
                        answerSent += comma + o.K;
                    }
                    else
                    {
                        answerSent += o.KJ;
                    }
                    audioString += o.K;
                });

                Console.WriteLine("built sent: " + answerSent);
                // A sentence ending in "。" gets a leading full-width space.
                if (answerSent.EndsWith("。"))
                    answerSent = "　" + answerSent;
                // The handler stays attached until OkHintButtonHit reports the answer. Because the
                // event fires for any sound on the shared player, AudioFinished filters on
                // isPlayingAudio.
                App.AudioPlayer.audioFinished += AudioFinished;

                questionViewDelegate.SetInstructionText("Translate this sentence...");
                // With a hint available, the button starts enabled as "Show Hint"; otherwise it
                // stays invisible and disabled until SentPickerDone.
                if (gramCramQuizModel != null && gramCramQuizModel.HintAvailable())
                {
                    ShowHintButton();
                }
                else
                {
                    HideHintButton();
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Asks Trickies for one distractor per sentence word, blocking on each call. The correct
        /// words and every distractor taken go into dontIncludeList, so no distractor repeats or
        /// matches a correct word. If none is found, one random learned word is added; if that also
        /// fails, the result is empty. The output joins the distractors' JShow with commas.
        /// </summary>
        private string GetIncorrectData(List<W> correctWs)
        {
            var incorrectWList = new List<W>();
            var dontIncludeList = new List<W>();
            correctWs.ForEach(o => dontIncludeList.Add(o));

            Random random = new Random();
            var learnedWords = DB.GetLearnedWords().GetAwaiter().GetResult();
            var auxWords = DB.GetAuxWords().GetAwaiter().GetResult();

            sentData.Ws.ForEach(o =>
            {
                var incorrectWord = Trickies.TrickyForWord(random, o, auxWords, learnedWords, dontIncludeList).GetAwaiter().GetResult();
                if (incorrectWord != null)
                {
                    incorrectWList.Add(incorrectWord);
                    dontIncludeList.Add(incorrectWord);
                }
            });


            if (incorrectWList.Count == 0)
            {
                // just plunk in a random word from all existing words
                var randWord = Trickies.RandomLearnedWord(random, learnedWords, dontIncludeList).GetAwaiter().GetResult();
                if (randWord != null)
                {
                    incorrectWList.Add(randWord);
                }
            }

            var returnString = "";
            var comma = "";
            incorrectWList.ForEach(o =>
            {
                Console.WriteLine(o.K);
                returnString += comma + o.JShow;
                comma = ",";
            });

            return returnString;
        }

        private void ShowHintButton()
        {
            PlayButtonOpacity = 0.0;
            hintButtonVisible = true;
            OkButtonText = "Show Hint";
            OKHintButtonBackgroundColor = SHOW_HINT_BUTTON_COLOR;
            OkHintButtonOpacity = 1.0;
            OKButtonEnabled = true;
        }

        private void HideHintButton()
        {
            OkHintButtonOpacity = 0.0;
        }

        private void ShowOkButton()
        {
            hintButtonVisible = false;
            OkButtonText = "OK";
            OKHintButtonBackgroundColor = OK_BUTTON_COLOR;
        }

        private SentData sentData;
        private IQuestionViewDelegate questionViewDelegate;
        private GramCramQuizModel gramCramQuizModel;
        string answerSent;
        private string note;
        private static Color OK_BUTTON_COLOR = (Color)Theme.AffirmativeButtonColor;
        private static Color SHOW_HINT_BUTTON_COLOR = (Color)Theme.CautionButtonColor;

        public string QuestionSent
        {
            get => questionSent;
            set => Set(ref questionSent, value);
        }
        public string QuestionSentTop
        {
            get => questionSentTop;
            set => Set(ref questionSentTop, value);
        }
        public string QuestionSentBottom
        {
            get => questionSentBottom;
            set => Set(ref questionSentBottom, value);
        }
        public string Note
        {
            get => note;
            set => Set(ref note, value);
        }
        public bool NoteVisible
        {
            get => noteVisible;
            set => Set(ref noteVisible, value);
        }
        public string OkButtonText
        {
            get => okButtonText;
            set => Set(ref okButtonText, value);
        }
        public Color OKHintButtonBackgroundColor
        {
            get => oKHintButtonBackgroundColor;
            set => Set(ref oKHintButtonBackgroundColor, value);
        }
        public bool CorrectFirstTime
        {
            get => correctFirstTime;
            set => Set(ref correctFirstTime, value);
        }
        public double OkHintButtonOpacity
        {
            get => okHintButtonOpacity;
            set => Set(ref okHintButtonOpacity, value);
        }
        public double PlayButtonOpacity
        {
            get => playButtonOpacity;
            set => Set(ref playButtonOpacity, value);
        }
        public bool OKButtonEnabled
        {
            get => oKButtonEnabled;
            set => Set(ref oKButtonEnabled, value);
        }
        public string CorrectData
        {
            get => correctData;
            set => Set(ref correctData, value);
        }
        public string IncorrectData
        {
            get => incorrectData;
            set => Set(ref incorrectData, value);
        }

        /// <summary>
        /// Runs when the sentence is complete. With AUDIOSPEED above 0, the button becomes OK, both
        /// buttons dim to 0.3 and OK is disabled while the sentence plays, and AudioFinished
        /// restores them. With 0, no audio plays and the buttons come back at once.
        /// </summary>
        public ICommand SentPickerDone { get => new Command(() =>
            {
                if (DB.Settings.AUDIOSPEED > 0)
                {
                    Device.BeginInvokeOnMainThread(async() =>
                    {
                        ShowOkButton();
                        PlayButtonOpacity = 0.3;
                        OkHintButtonOpacity = 0.3;
                        OKButtonEnabled = false;

                        PlayAudioForSent();
                    });
                }
                else
                {
                    ShowOkAndPlayButton();
                }
            }
        ); }
        public ICommand PlayButtonHit { get => new Command(() =>
        {
            // Opacity 1.0 is set only by ShowOkAndPlayButton, so taps are ignored while audio
            // plays or before the sentence is done.
            if (PlayButtonOpacity == 1.0)
            {
                PlayButtonOpacity = 0.3;
                OkHintButtonOpacity = 0.3;
                OKButtonEnabled = false;
                PlayAudioForSent();
            }
        }
        ); }
        /// <summary>
        /// While hintButtonVisible is set, the button shows the hint on a background task.
        /// Otherwise it detaches AudioFinished and reports CorrectFirstTime to the delegate; after
        /// ShowOkButton or ShowOkAndPlayButton it takes this second path.
        /// </summary>
        public ICommand OkHintButtonHit { get => new Command(() =>
        {
            if (hintButtonVisible)
            {
                Task.Run(async () =>
                {
                    await gramCramQuizModel.ShowHint();
                });
            }
            else
            {
                App.AudioPlayer.audioFinished -= AudioFinished;
                questionViewDelegate.QuestionAnswered(CorrectFirstTime);
            }
        }
        ); }

        private string questionSent;
        private string questionSentTop;
        private string questionSentBottom;
        private bool noteVisible;
        private string okButtonText;
        private Color oKHintButtonBackgroundColor;
        private bool correctFirstTime;
        private double okHintButtonOpacity;
        private double playButtonOpacity;
        private bool oKButtonEnabled;
        private string correctData;
        private string incorrectData;
        private string audioString;
        private bool answerVisible;
        private string accent;
        private bool showAnswerVisible;
        private string kana;
        private bool hintButtonVisible;
        private bool isPlayingAudio;

        /// <summary>
        /// Recorded audio counts as present only when both the male and the female file can be
        /// played.
        /// </summary>
        private bool SentHasAudio()
        {
            return App.AudioPlayer.CanPlayMp3(string.Format("Lvl{0}/s{1}_M.mp3", sentData.S.lvl, sentData.S.id)) && App.AudioPlayer.CanPlayMp3(string.Format("Lvl{0}/s{1}_F.mp3", sentData.S.lvl, sentData.S.id));
        }

        private void PlayAudioForSent()
        {
            // Set before playback so that AudioFinished reacts only to this sentence's finish.
            isPlayingAudio = true;
            if (SentHasAudio())
            {
                var gender = DB.Settings.VOICEGENDER == 0 ? "M" : "F";
                var path = string.Format("Lvl{0}/s{1}_{2}.mp3", sentData.S.lvl, sentData.S.id, gender);
                Device.BeginInvokeOnMainThread(async () =>
                {
                    App.AudioPlayer.PlayMp3(path);
                });
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // The speech fallback is the concatenated K text with spaces removed.
                    App.AudioPlayer.Play(audioString.Replace(" ", ""));
                });
            }
        }

        private void AudioFinished(object sender, EventArgs args)
        {
            if (isPlayingAudio)
            {
                Task.Run(async () =>
                {
                    // After a 100 ms pause, the buttons return to full opacity with OK enabled,
                    // and only then is the flag cleared.
                    await Task.Delay(100);
                    ShowOkAndPlayButton();
                    isPlayingAudio = false;
                });
            }
        }

        private void ShowOkAndPlayButton()
        {
            OKHintButtonBackgroundColor = OK_BUTTON_COLOR;
            OkButtonText = "OK";
            OKButtonEnabled = true;
            OkHintButtonOpacity = 1.0;
            PlayButtonOpacity = 1.0;
            hintButtonVisible = false;
        }


    }


    public class QuizViewModelBase : GalaSoft.MvvmLight.ViewModelBase
    {
        public QuizViewModelBase()
        {
            App.FontChanged += App_FontChanged;        
        }

        public string KanjiFont => App.KanjiFont;
        public string KanaFont => App.KanaFont;
        public string EnglishFont => App.EnglishFont;


        /// <summary>
        /// Only KanjiFont and KanaFont are re-announced; EnglishFont gets no notification.
        /// </summary>
        private void App_FontChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged("KanjiFont");
            RaisePropertyChanged("KanaFont");
        }

        /// <summary>
        /// Builds folder/fileName_M.mp3 or _F.mp3 from VOICEGENDER (0 means M) and speaks
        /// failSafeText when that file cannot be played.
        /// </summary>
        internal void PlayFile(string folder, string fileName, string failSafeText)
        {
            var gender = DB.Settings.VOICEGENDER == 0 ? "M" : "F";
            var path = folder + "/" + fileName + "_" + gender + ".mp3";
            if (App.AudioPlayer.CanPlayMp3(path))
            {
                App.AudioPlayer.PlayMp3(path);
            }
            else
            {
                App.AudioPlayer.Play(failSafeText);
            }
        }

        /// <summary>
        /// AudioFile is split on "|". With exactly two parts it plays
        /// Lvl{first}/{second}_{gender}.mp3; for example, "3|w12" with VOICEGENDER 0 gives
        /// "Lvl3/w12_M.mp3". Any other shape, an empty AudioFile or an unplayable file falls back
        /// to Play(w).
        /// </summary>
        internal static void PlayWordAudio(W w)
        {
            if (!string.IsNullOrEmpty(w.AudioFile))
            {
                var strArr = w.AudioFile.Split('|').ToList();
                var lvl = strArr[0];
                var id = strArr.Count > 1 ? strArr[1] : "";
                if (strArr.Count == 2)
                {
                    var gender = DB.Settings.VOICEGENDER == 0 ? "M" : "F";
                    var path = "Lvl" + lvl + "/" + id + "_" + gender + ".mp3";
                    if (App.AudioPlayer.CanPlayMp3(path))
                    {
                        App.AudioPlayer.PlayMp3(path);
                    }
                    else
                    {
                        App.AudioPlayer.Play(w);
                    }
                }
                else
                {
                    App.AudioPlayer.Play(w);
                }
            }
            else
            {
                App.AudioPlayer.Play(w);
            }
        }

        internal void PlayKana(string kana)
        {
            // The syllable "do" is looked up as "domp3". When the file can't be played, nothing
            // sounds.
            var kanaParam = kana == "do" ? "domp3" : kana;
            var path = "Kana/" + kanaParam + ".mp3";
            if (App.AudioPlayer.CanPlayMp3(path))
            {
                App.AudioPlayer.PlayMp3(path);
            }
        }
    }
}
