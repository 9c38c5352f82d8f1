/*
 * Builds and runs a four-option kana question in one of two directions. With isEToK the question
 * shows k.E and the options show kana, otherwise the reverse, and the fonts swap to match. The
 * constructor fills all four options at once through GetTrickies, which mixes the correct answer
 * with three distractors drawn from the cramming group or from learned kanas. A picker command
 * calls Answered, which either reports at once or plays k.E and reports from AudioFinished 500 ms
 * after the audio ends.
 */
using System;
using System.Windows.Input;
using Xamarin.Forms;
using J5.Model;
using J5.Model.SQLEntities;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace J5.ViewModels.QuizViewModels
{
    public class KanaFourButtonViewModel : QuizViewModelBase
    {
        private K k;
        private bool isEToK, isCramming;
        private IQuestionViewDelegate questionViewDelegate;
        private Random random;
        private string correctAnswer;
        private bool correctFirstTime;
        private List<K> allKanas, allLearnedKanas;
        /// <summary>
        /// waitingForAudioToFinish is set once an answer starts audio; it blocks further answers
        /// and makes AudioFinished ignore audio that ends before that.
        /// </summary>
        private bool playing, waitingForAudioToFinish;
        private string questionText, correctText, button1Text, button2Text, button3Text, button4Text, questionFont, buttonFont;

        public KanaFourButtonViewModel(IQuestionViewDelegate questionViewDelegate, K k, bool isEToK, bool isCramming, List<K> allKanas, List<K> allLearnedKanas)
        {
            this.allKanas = allKanas;
            this.allLearnedKanas = allLearnedKanas;

            this.isEToK = isEToK;
            this.isCramming = isCramming;
            this.k = k;
            this.questionViewDelegate = questionViewDelegate;

            random = new Random();
            
            this.questionViewDelegate.SetInstructionText("Which of these is...");

            QuestionText = isEToK ? k.E : k.J;
            correctAnswer = isEToK ? k.J : k.E;
            QuestionFont = isEToK ? App.EnglishFont : App.KanaFont;
            ButtonFont = isEToK ? App.KanaFont : App.EnglishFont;

            CorrectText = correctAnswer;

            SetTrickies();

            App.AudioPlayer.audioFinished += AudioFinished;
        }

        private void SetTrickies()
        {
            var trickies = GetTrickies();

            Button1Text = trickies[0];

            Button2Text = trickies[1];

            Button3Text = trickies[2];

            Button4Text = trickies[3];
        }

        protected void AudioFinished(object sender, EventArgs args)
        {
            if(waitingForAudioToFinish)
            {
                // Reports on a background thread after a 500 ms pause, and removes the handler so
                // later audio does not reach this question.
                Task.Run(async () =>
                {
                    await Task.Delay(500);

                    App.AudioPlayer.audioFinished -= AudioFinished;

                    questionViewDelegate.QuestionAnswered(correctFirstTime);
                });
            }
        }

        private void Answered(bool correctFirstTime)
        {
            // A second picker result while audio is pending is dropped, so only the first answer
            // counts.
            if (waitingForAudioToFinish) return;

            this.correctFirstTime = correctFirstTime;

            if (DB.Settings.AUDIOSPEED > 0)
            {
                waitingForAudioToFinish = true;
                PlayKana(k.E);
            }
            else
                questionViewDelegate.QuestionAnswered(correctFirstTime);
        }

        public ICommand KanaFourButtonPickerDoneCorrect
        {
            get
            {
                return new Command(() =>
                {
                    Answered(true);
                });
            }
        }

        public ICommand KanaFourButtonPickerDoneWrong
        {
            get
            {
                return new Command(() =>
                {
                    Answered(false);
                });
            }
        }

        public string QuestionText
        {
            get { return questionText; }
            set { Set(ref questionText, value); }
        }

        public string CorrectText
        {
            get { return correctText; }
            set { Set(ref correctText, value); }
        }

        public string Button1Text
        {
            get { return button1Text; }
            set { Set(ref button1Text, value); }
        }

        public string Button2Text
        {
            get { return button2Text; }
            set { Set(ref button2Text, value); }
        }

        public string Button3Text
        {
            get { return button3Text; }
            set { Set(ref button3Text, value); }
        }

        public string Button4Text
        {
            get { return button4Text; }
            set { Set(ref button4Text, value); }
        }

        public string QuestionFont
        {
            get { return questionFont; }
            set { Set(ref questionFont, value); }
        }

        public string ButtonFont
        {
            get { return buttonFont; }
            set { Set(ref buttonFont, value); }
        }

        private List<string> GetTrickies()
        {
            List<K> eList = new List<K>();

            var kanaES = new List<string> { "き", "さ", "ち", "ら" };
            var kanaZ = new List<string> { "シ", "ツ", "ソ", "ン" };
            var kanaSH = new List<string> { "ウ", "ワ", "フ", "ラ" };

            // Outside cramming and in the E-to-kana direction, if the correct answer is in one of
            // these fixed four-character sets, a coin flip (random.Next(2) == 0) returns that set
            // shuffled as the whole option list. The set already holds the correct answer, so
            // nothing is inserted.
            if(!isCramming && isEToK && kanaES.Contains(correctAnswer) && random.Next(2) == 0)
            {
                return kanaES.OrderBy(o => Guid.NewGuid()).ToList();
            }
            else if (!isCramming && isEToK && kanaZ.Contains(correctAnswer) && random.Next(2) == 0)
            {
                return kanaZ.OrderBy(o => Guid.NewGuid()).ToList();
            }
            else if (!isCramming && isEToK && kanaSH.Contains(correctAnswer) && random.Next(2) == 0)
            {
                return kanaSH.OrderBy(o => Guid.NewGuid()).ToList();
            }

            // Cramming draws from every kana in group k.G. Otherwise the pool is learned kanas
            // with the same ISHIRA value whose shown-side string is the same length as k's. Both
            // pools leave out items that share k's E or J.
            if (isCramming)
            {
                DB.GetGroupWithPk(k.G).GetAwaiter().GetResult();

                eList = DB.GetKanas(k.G).GetAwaiter().GetResult().Where(o => o.E != k.E && o.J != k.J).ToList();
            }
            else
            {
                eList = allLearnedKanas.Where(o => o.E != k.E && o.J != k.J).ToList();
                eList = eList.Where(o => o.ISHIRA == k.ISHIRA).ToList();

                if (isEToK)
                {
                    eList = eList.Where(o => o.J.Length == k.J.Length).ToList();
                }
                else
                {
                    eList = eList.Where(o => o.E.Length == k.E.Length).ToList();
                }
                
            }

            // Shuffles by random Guid keys and keeps at most three.
            var trickies = (isEToK ? eList.Select(o => o.J).ToList() : eList.Select(o => o.E).ToList()).OrderBy(o => Guid.NewGuid()).ToList().Take(3).ToList();

            // Tops up to three, trying learned kanas first and then all kanas; if both pools are
            // empty, null is inserted and that button gets no text. random.Next(Count) picks an
            // index from 0 to Count-1, or 0 when the list is empty.
            while (trickies.Count < 3)
            {
                var t = GetRandomTricky(true, isEToK, trickies);

                if (t == null)
                    t = GetRandomTricky(false, isEToK, trickies);

                trickies.Insert(random.Next(trickies.Count), t);
            }

            // With ADMINMODE 1 the correct answer is always the fourth button; otherwise it can
            // take any of the four positions, e.g. Next(4) = 1 puts it on Button2.
            if (DB.Settings.ADMINMODE == 1)
                trickies.Insert(3, correctAnswer);
            else
                trickies.Insert(random.Next(4), correctAnswer);
            return trickies;
        }

        /// <summary>
        /// A candidate must match k's ISHIRA, differ from k in both E and J, match neither side of
        /// any option already chosen, and have an answer-side length equal to correctAnswer's. The
        /// length test follows isEToK, while kanaAnswer only picks which side is returned.
        /// </summary>
        private string GetRandomTricky(bool learnedKanasOnly, bool kanaAnswer, List<string> currentList)
        {
            var cleanList = (learnedKanasOnly ? allLearnedKanas : allKanas).Where(o => o.ISHIRA == k.ISHIRA && o.E != k.E && o.J != k.J && !currentList.Any(oo => o.E == oo || o.J == oo) &&
                (
                    (isEToK && o.J.Length == correctAnswer.Length) ||
                    ((!isEToK && o.E.Length == correctAnswer.Length))
                )).ToList();

            if (cleanList == null|| cleanList.Count == 0)
                return null;

            var computerPick = cleanList[random.Next(cleanList.Count)];

            if (!kanaAnswer)
                return computerPick.E;
            return computerPick.J;
        }
    }
}
