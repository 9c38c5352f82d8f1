/*
 * A quiz answer view that, for one word, builds a queue of question modes from the direction flag
 * (eToK) and the easy-mode flag, then asks each mode in turn with four options. The constructor
 * fills the queue and calls SetNextQuestionMode. That method pops the next mode, blocks on
 * Trickies for the options, stores the 1-based correct index and shows either four wide buttons or
 * the square-button control. Wide-button taps go through ButtonHit, and square-button results come
 * back through SquareButtonDone; each advances the queue once the answer is right.
 * answeredCorrectly starts true and only ever drops to false. When the queue is empty it is handed
 * to the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using J5.Helpers;
using J5.Model;
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;
using J5.Views.CustomControls;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews.AnswerViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MultiWord : ContentView
    {
        private QuestionAnswerViewModel questionAnswerViewModel;
        private W w;
        /// <summary>
        /// 1-based position (1 to 4) of the correct option for the current mode. It stays 0 until
        /// the first question sets it.
        /// </summary>
        private int correctIndex = 0;
        /// <summary>
        /// Combined result over all modes of this word: one wrong tap or wrong square result makes
        /// the whole word count as wrong.
        /// </summary>
        bool answeredCorrectly = true;
        /// <summary>
        /// Consumed from the front by SetNextQuestionMode; an empty list means every mode for this
        /// word has been asked.
        /// </summary>
        List<QuestionMode> questionModes = new List<QuestionMode>();
        private bool eToK;
        private bool showingSquareButtons = false;
        private bool easyMode = false;
        private bool cramming;

        /// <summary>
        /// Holds the mode being asked. It starts as eng, so the audio check in SetNextQuestionMode
        /// plays nothing before the first question.
        /// </summary>
        private QuestionMode currentQuestionMode = QuestionMode.eng;
        /// <summary>
        /// Per-button tap gates read by ButtonHit. InitWideButton opens all four, DisableButton
        /// closes one, and a correct hit closes all.
        /// </summary>
        private bool acceptingWideButton1Taps = false;
        private bool acceptingWideButton2Taps = false;
        private bool acceptingWideButton3Taps = false;
        private bool acceptingWideButton4Taps = false;

        /// <summary>
        /// Fields are stored before the null checks, so a null word or view model leaves the view
        /// built but with no question shown and no result reported.
        /// </summary>
        public MultiWord(QuestionAnswerViewModel questionAnswerViewModel, W w, bool eToK, bool easyMode, bool cramming)
        {
            Console.WriteLine("mw1");
            InitializeComponent();
            this.questionAnswerViewModel = questionAnswerViewModel;
            this.w = w;
            this.eToK = eToK;
            this.easyMode = easyMode;
            this.cramming = cramming;

            if (w == null) return;
            if (questionAnswerViewModel == null) return;

            // Determine what questions to ask this round...
            if (eToK && KanaHelper.IsKanaOnlyWord(w.J))
            {
                // Resulting queues: eToK with a kana-only word gives [k]; easy eToK gives [j];
                // easy Japanese-to-English gives [eng]; hard eToK gives [k, then multiKj or
                // singleKj]; hard Japanese-to-English gives [k, eng].
                questionModes.Add(QuestionMode.k);
            }
            else if (easyMode & eToK)
            {
                if (KanaHelper.IsKanaOnlyWord(w.J)) questionModes.Add(QuestionMode.k);
                else questionModes.Add(QuestionMode.j);
            }
            else if (easyMode && !eToK)
            {
                questionModes.Add(QuestionMode.eng);
            }
            else if (!easyMode & eToK)
            {
                questionModes.Add(QuestionMode.k);
                // IsMultiKjWord on KjShow picks the kanji follow-up: multiKj offers whole kanji
                // words, singleKj offers kanji-only strings.
                if (KanaHelper.IsMultiKjWord(w.KjShow))
                {
                    questionModes.Add(QuestionMode.multiKj);
                }
                else
                {
                    questionModes.Add(QuestionMode.singleKj);
                }
            }
            else if (!easyMode && !eToK)
            {
                questionModes.Add(QuestionMode.k);
                questionModes.Add(QuestionMode.eng);
            }

            Console.WriteLine("mw2");
            SetNextQuestionMode();
            Console.WriteLine("mw3");
        }

        private void SetNextQuestionMode()
        {
            Console.WriteLine("nq1");
            // With the queue empty the word is finished. In easy eToK with audio on, the result
            // waits for AudioFinished, which unsubscribes itself so it reports only once;
            // otherwise the result is reported at once.
            if (questionModes.Count == 0)
            {
                if (eToK && easyMode && DB.Settings.AUDIOSPEED > 0)
                {
                    App.AudioPlayer.audioFinished += AudioFinished;
                    QuizViewHelpers.PlayWordAudio(w);
                }
                else
                {
                    questionAnswerViewModel.QuestionAnswered(answeredCorrectly);
                }
                return;
            }

            // This runs before currentQuestionMode is replaced, so it tests the mode just
            // answered. Word audio therefore plays after a k or j question, e.g. between k and eng
            // in [k, eng], but not when that mode was the last one, because the empty-queue return
            // comes first.
            if (currentQuestionMode == QuestionMode.k || currentQuestionMode == QuestionMode.j)
            {
                if (DB.Settings.AUDIOSPEED > 0) QuizViewHelpers.PlayWordAudio(w);
            }

            Console.WriteLine("nq2");

            currentQuestionMode = questionModes[0];
            questionModes.RemoveAt(0);
            switch (currentQuestionMode)
            {
                case QuestionMode.eng:
                    // Only this case is queued onto the main thread, so its options and
                    // correctIndex are set after SetNextQuestionMode returns; the other cases run
                    // inline. GetAwaiter().GetResult() blocks until the options are ready.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Console.WriteLine("eng-----------");
                        TrickyData td = Trickies.Engs(w, cramming).GetAwaiter().GetResult();
                        // CorrectNum is shifted to the 1-based button numbering, e.g. CorrectNum 2
                        // means Button3 is correct.
                        correctIndex = td.CorrectNum + 1;
                        questionAnswerViewModel.ShowInstruction("Which of these is..");
                        ShowWideButtons(td.OptionTexts, App.EnglishFont);
                    });
                    break;
                case QuestionMode.j:
                    {
                        Console.WriteLine("j-----------");
                        TrickyData td =  Trickies.Js(w, cramming).GetAwaiter().GetResult();
                        correctIndex = td.CorrectNum + 1;
                        questionAnswerViewModel.ShowInstruction("Which of these is..");
                        Console.WriteLine("nq2 - 3");
                        ShowSquareButtons(td.OptionTexts, correctIndex);
                        Console.WriteLine("nq2 - 4");
                        
                        break;
                    }
                case QuestionMode.k:
                    {
                        Console.WriteLine("nq2 - 1");
                        Console.WriteLine("k-----------");

                        if (!eToK && KanaHelper.IsKjAndKanaWord(w.KJ))
                        {
                            
                            Console.WriteLine("nq2 - 1a");
                        }
                        else
                        {
                            Console.WriteLine("nq2 - 1b");
                        }

                        // Japanese-to-English words that mix kanji and kana (checked on w.KJ) get
                        // FuriganaReplacement options; every other k question gets KanaWords
                        // options.
                        var kanaTask = (!eToK && KanaHelper.IsKjAndKanaWord(w.KJ)) ? Trickies.FuriganaReplacement(w, cramming) : Trickies.KanaWords(w, cramming);
                        TrickyData td = kanaTask.GetAwaiter().GetResult();
                        Console.WriteLine("nq2 - 2");
                        correctIndex = td.CorrectNum + 1;
                        questionAnswerViewModel.ShowInstruction("Which of these is..");
                        Console.WriteLine("nq2 - 3");
                        ShowWideButtons(td.OptionTexts, App.KanaFont);
                        Console.WriteLine("nq2 - 4");
                        break;
                    }
                case QuestionMode.singleKj:
                    {
                        Console.WriteLine("singleKj-----------");
                        // Here the options are a bare list of four strings, so the correct
                        // position is found by matching the kanji-only form of KjShow against
                        // them.
                        List<string> optionTexts = Trickies.KjCharsList(w, cramming, 4).GetAwaiter().GetResult();
                        string cleanWord = KanaHelper.StringWithoutKanas(w.KjShow);
                        correctIndex = optionTexts.IndexOf(cleanWord) + 1;
                        questionAnswerViewModel.ShowInstruction("Select the kanji..");
                        ShowSquareButtons(optionTexts, correctIndex);
                    }
                    break;

                case QuestionMode.multiKj:
                    {
                        Console.WriteLine("multiKj-----------");
                        TrickyData td = Trickies.KanjiWords(w, cramming).GetAwaiter().GetResult();
                        correctIndex = td.CorrectNum + 1;
                        questionAnswerViewModel.ShowInstruction("Which of these is..");
                        ShowSquareButtons(td.OptionTexts, correctIndex);
                    }
                    break;

                case QuestionMode.usage:
                    break;
            }
            Console.WriteLine("nq3");
        }

        /// <summary>
        /// buttonTexts needs at least four entries. The square control is hidden first so only one
        /// answer style is visible.
        /// </summary>
        private void ShowWideButtons(List<string> buttonTexts, string font)
        {
            HideSquareButtons();
            InitWideButton(Button1, Button1FuriganaLabel, Button1Top, 1, buttonTexts[0], font);
            InitWideButton(Button2, Button2FuriganaLabel, Button2Top, 2, buttonTexts[1], font);
            InitWideButton(Button3, Button3FuriganaLabel, Button3Top, 3, buttonTexts[2], font);
            InitWideButton(Button4, Button4FuriganaLabel, Button4Top, 4, buttonTexts[3], font);
        }

        /// <summary>
        /// The square control judges taps itself. It gets the correct text (correctButtonIndex
        /// converted back to 0-based) and reports through the two done commands, which both end in
        /// SquareButtonDone.
        /// </summary>
        private void ShowSquareButtons(List<string> buttonTexts, int correctButtonIndex)
        {
            HideWideButtons();
            showingSquareButtons = true;
            SquareButtons.IsVisible = true;
            SquareButtons.Button1Text = buttonTexts[0];
            SquareButtons.Button2Text = buttonTexts[1];
            SquareButtons.Button3Text = buttonTexts[2];
            SquareButtons.Button4Text = buttonTexts[3];
            SquareButtons.FontFamily = App.KanjiFont;
            SquareButtons.CorrectAnswer = buttonTexts[correctButtonIndex-1];
            SquareButtons.DoneCorrectCommand = SquareButtonsDoneCorrect;
            SquareButtons.DoneWrongCommand = SquareButtonsDoneIncorrect;
        }

        /// <summary>
        /// Subscribed only in the empty-queue path of SetNextQuestionMode; removing the handler
        /// first keeps later audio from reporting this word again.
        /// </summary>
        void AudioFinished(object sender, EventArgs args)
        {
            App.AudioPlayer.audioFinished -= AudioFinished;
            questionAnswerViewModel.QuestionAnswered(answeredCorrectly);
        }

        /// <summary>
        /// ANDs with the running value so an earlier miss is kept, e.g. wrong on k then right on
        /// eng still gives false.
        /// </summary>
        private void SetAnsweredCorrectly(bool thisQuestionAnsweredCorrectly)
        {
            answeredCorrectly = thisQuestionAnsweredCorrectly && answeredCorrectly;
        }

        private void HideSquareButtons()
        {
            SquareButtons.IsVisible = false;
        }

        /// <summary>
        /// Records the square control's result and moves straight to the next mode or to reporting
        /// the word.
        /// </summary>
        public void SquareButtonDone(bool correct)
        {
            SetAnsweredCorrectly(correct);
            SetNextQuestionMode();
        }

        /// <summary>
        /// Each read of these properties creates a new Command; the instances handed to
        /// SquareButtons are the ones that fire.
        /// </summary>
        public ICommand SquareButtonsDoneCorrect => new Command(() => { SquareButtonDone(true); });
        public ICommand SquareButtonsDoneIncorrect => new Command(() => { SquareButtonDone(false); });

        private void HideWideButtons()
        {
            HideButton(1);
            HideButton(2);
            HideButton(3);
            HideButton(4);
        }

        /// <summary>
        /// Called on a correct wide-button hit: the three wrong options are dimmed while the
        /// correct one keeps full opacity.
        /// </summary>
        private void DisableAllButCorrect()
        {
            Console.WriteLine("DisableAllButCorrect");
            if (correctIndex != 1) DisableButton(1);
            if (correctIndex != 2) DisableButton(2);
            if (correctIndex != 3) DisableButton(3);
            if (correctIndex != 4) DisableButton(4);
        }

        /// <summary>
        /// Queued onto the main thread; hides and disables the wide button and hides its furigana
        /// label.
        /// </summary>
        private void HideButton(int buttonNum)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                Button button = ButtonNumToButton(buttonNum);
                button.IsVisible = false;
                button.IsEnabled = false;
                ButtonNumToButton(buttonNum).IsEnabled = false;
                ButtonNumToFuriganaLabel(buttonNum).IsVisible = false;
            });
        }

        /// <summary>
        /// The gate and the dimming are applied in a main-thread callback, so the gate closes when
        /// that callback runs rather than inside ButtonHit.
        /// </summary>
        private void DisableButton(int buttonNum)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                switch (buttonNum)
                {
                    case 1:
                        acceptingWideButton1Taps = false;
                        break;
                    case 2:
                        acceptingWideButton2Taps = false;
                        break;
                    case 3:
                        acceptingWideButton3Taps = false;
                        break;
                    case 4:
                        acceptingWideButton4Taps = false;
                        break;

                }
                // 0.15 opacity marks an option already ruled out or not chosen.
                ButtonNumToButton(buttonNum).Opacity = 0.15;
                Button wht1Button = ButtonNumToButton(buttonNum);
            });
        }

        /// <summary>
        /// Taps on a closed gate are ignored. A correct tap ends this mode; a wrong tap only marks
        /// the word wrong and dims that button, so the user keeps choosing among the rest until the
        /// right one is hit.
        /// </summary>
        private void ButtonHit(int buttonNum)
        {
            if (buttonNum == 1 && !acceptingWideButton1Taps) return;
            if (buttonNum == 2 && !acceptingWideButton2Taps) return;
            if (buttonNum == 3 && !acceptingWideButton3Taps) return;
            if (buttonNum == 4 && !acceptingWideButton4Taps) return;
            Console.WriteLine($"ButtonHit ================ CorrectIndex: {correctIndex} ==============================");
            if (buttonNum == correctIndex)
            {
                DisableAllButCorrect();
                // All gates are closed at once, not through the queued DisableButton, so no tap is
                // accepted between the correct hit and the next question. InitWideButton reopens
                // them if the next mode uses wide buttons.
                acceptingWideButton1Taps = acceptingWideButton2Taps = acceptingWideButton3Taps = acceptingWideButton4Taps = false;
                // After a correct kana question the view model reveals the kana (eToK) or the
                // furigana (Japanese-to-English).
                if (currentQuestionMode == QuestionMode.k && eToK) questionAnswerViewModel.ShowKana();
                if (currentQuestionMode == QuestionMode.k && !eToK) questionAnswerViewModel.ShowFurigana();
                SetNextQuestionMode();
            }
            else
            {
                SetAnsweredCorrectly(false);
                DisableButton(buttonNum);
            }
        }

        /// <summary>
        /// Maps 1 to 4 onto the wide buttons; any other number gives null.
        /// </summary>
        private Button ButtonNumToButton(int buttonNum)
        {
            switch (buttonNum)
            {
                case 1: return Button1;
                case 2: return Button2;
                case 3: return Button3;
                case 4: return Button4;
            }
            return null;
        }
        private Button ButtonNumToTopButton(int buttonNum)
        {
            switch (buttonNum)
            {
                case 1: return Button1Top;
                case 2: return Button2Top;
                case 3: return Button3Top;
                case 4: return Button4Top;
            }
            return null;
        }
        private FuriganaLabel ButtonNumToFuriganaLabel(int buttonNum)
        {
            switch (buttonNum)
            {
                case 1: return Button1FuriganaLabel;
                case 2: return Button2FuriganaLabel;
                case 3: return Button3FuriganaLabel;
                case 4: return Button4FuriganaLabel;
            }
            return null;
        }

        /// <summary>
        /// Each of the four calls reopens all four gates, so the last call leaves every option
        /// tappable. Taps are bound to topButton, not to the button that shows the text.
        /// </summary>
        private void InitWideButton(CustomButton button, FuriganaLabel furiganaLabel, CustomButton topButton, int buttonNum, string buttonText, string font)
        {

            // A "[" or a full-width "＜" marks furigana markup. Such text goes to the FuriganaLabel
            // with "[]" appended, and the button's own text is left empty.
            bool hasFurigana = buttonText.Contains("[") || buttonText.Contains("＜");

            acceptingWideButton1Taps = true;
            acceptingWideButton2Taps = true;
            acceptingWideButton3Taps = true;
            acceptingWideButton4Taps = true;

            button.Opacity = 1;
            button.BackgroundColor = Theme.ButtonBackgroundColor;
            button.FontFamily = font;
            button.TextColor = Color.White;
            button.Text = hasFurigana ? "" : buttonText;
            button.CornerRadius = 14;
            button.IsEnabled = true;
            // With this font on Android the width cap is 3000; in every other case it is 1000.
            button.MaxWidthOverride = App.IsAndroid && font == "kyoukasho.ttf#DFKyoKaSho-W4" ? 3000 : 1000;

            if (hasFurigana)
            {
                furiganaLabel.LabelText = buttonText + "[]";
                furiganaLabel.KanjiFontName = font;
                furiganaLabel.IsVisible = true;
                button.IsEnabled = true;
            } else
            {
                furiganaLabel.LabelText = "";
                furiganaLabel.IsVisible = false;
            }

            topButton.IsEnabled = true;
            switch (buttonNum)
            {
                case 1:
                    topButton.Command = ButtonHit1;
                    break;
                case 2:
                    topButton.Command = ButtonHit2;
                    break;
                case 3:
                    topButton.Command = ButtonHit3;
                    break;
                case 4:
                    topButton.Command = ButtonHit4;
                    break;
            }

        }

        /// <summary>
        /// One command per wide button number; InitWideButton assigns them to the top buttons, and
        /// each read creates a new Command.
        /// </summary>
        public ICommand ButtonHit1 => new Command(() => { ButtonHit(1); });
        public ICommand ButtonHit2 => new Command(() => { ButtonHit(2); });
        public ICommand ButtonHit3 => new Command(() => { ButtonHit(3); });
        public ICommand ButtonHit4 => new Command(() => { ButtonHit(4); });
    }
}
