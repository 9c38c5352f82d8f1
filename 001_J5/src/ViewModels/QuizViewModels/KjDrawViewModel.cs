/*
 * Drives a two-stage kanji question: the user first picks the matching word from four wide
 * buttons, then either writes the kanji on a drawing view or picks it from a multi-character
 * picker. The base constructor calls SetUIForMode and LoadOptions before this class's constructor
 * body runs, so stroke data, hint opacity and picker data are filled in afterwards. A correct
 * ButtonHit reruns SetUIForMode to reach the second stage, which the two EAndKTo modes enter at
 * once. One shared button acts as Show Hint or as the final OK, and isOkButtonShowingHint tells
 * OkButtonHit which role it has.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Helpers;
using J5.Model;
using J5.Model.SQLEntities;
using J5.Server;
using Xamarin.Forms;

namespace J5.ViewModels.QuizViewModels
{
    /// <summary>
    /// Derived field initializers, such as firstQuestionAnsweredCorrectly, run before the base
    /// constructor, so they already hold their values when SetUIForMode is called from it.
    /// </summary>
    public class KjDrawViewModel : KjWideButtonTwoSelectionViewModel
    {
        /// <summary>
        /// Cleared on any wrong wide-button tap and never set back, so one wrong pick makes the
        /// whole question count as wrong.
        /// </summary>
        private bool firstQuestionAnsweredCorrectly = true;
        private string specialType = string.Empty;
        /// <summary>
        /// Maps a progress level to a hint level through GetHintVisibilityForProgress, e.g.
        /// progress 3 gives Partial.
        /// </summary>
        public KjDrawViewModel(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode, int progress, bool cramming)
            : this(questionViewDelegate, w, mode, GetHintVisibilityForProgress(progress), cramming) { }
        public KjDrawViewModel(IQuestionViewDelegate questionViewDelegate, W w, QuizMode mode, HintVisibility hintVisibility, bool cramming)
                : base(questionViewDelegate, w, mode, cramming)
        {
            // These assignments run after the base constructor has already called SetUIForMode and
            // started LoadOptions, so that code cannot rely on them.
            Cords = w.CORDS;
            Rels = w.RELS;
            SpecialType = w.SUBTYPE;
            // HintChar is also the key sent with ReportIssueButtonHit and with the draw result in
            // OkButtonHit.
            HintChar = KanaHelper.StringWithoutKanas(w.KJ);

            // Waits on the picker data synchronously, so the constructor does not return before
            // MultiPickerTrickies is set.
            SetMultiPickerData();

            // Hint settings only matter for writing; in picker mode HintOpacity, dotsVisible and
            // the shared button are left untouched here.
            if (DrawMode)
            {
                switch (hintVisibility)
                {
                    // Full hint: the guide shows at 0.25 opacity with dots, so no Show Hint button
                    // is offered.
                    case HintVisibility.Show:
                        HintOpacity = "0.25";
                        // HideOKOrHintButton posts its changes to the main thread, so they land
                        // after the constructor returns, while dotsVisible is written to the field
                        // directly without a change notification.
                        HideOKOrHintButton();
                        dotsVisible = true;
                        break;
                    // Partial and Hidden differ only in the starting opacity; both offer Show
                    // Hint, which OkButtonHit answers by switching to partialHintOpacity with dots
                    // and clearing CorrectFirstTime.
                    case HintVisibility.Partial:
                        HintOpacity = partialHintOpacity;
                        ShowHintButton();
                        dotsVisible = false;
                        break;
                    case HintVisibility.Hidden:
                        HintOpacity = "0.0";
                        ShowHintButton();
                        dotsVisible = false;
                        break;
                    default: break;
                }
            }

            // Lets a settings change switch between drawing and the picker, since DrawMode reads
            // DB.Settings.WRITING on each call.
            DB.SettingsChanged += DB_SettingsChanged;
        }

        /// <summary>
        /// Reapplies the draw-or-picker choice only when both IsOkButtonVisible and
        /// IsWideButtonModeVisible are false; with the wide buttons, Show Hint or the final OK on
        /// screen, nothing changes.
        /// </summary>
        private void DB_SettingsChanged(object sender, System.EventArgs e)
        {
            if (IsOkButtonVisible == false && IsWideButtonModeVisible == false)
                MakeDrawOrMultiVisible();
        }

        /// <summary>
        /// Called once from the base constructor and again by ButtonHit after a correct pick;
        /// firstSelection decides whether it shows the wide-button stage or the answer stage.
        /// </summary>
        protected override void SetUIForMode(QuizMode mode)
        {
            // These modes skip the wide-button stage and go straight to writing or picking.
            if (mode == QuizMode.EAndKToDraw || mode == QuizMode.EAndKToMulti)
                firstSelection = false;

            IsWideButtonModeVisible = firstSelection;
            IsDrawModeVisible = false;
            IsMultiModeVisible = false;

            TopLabelText = w.ENG;

            // Colors the reading of the extracted character inside the kana text. The kana part is
            // cut from KShow starting at that character's index in KJ, with length KShow minus the
            // text before and after it: KJ of length 2 with the character at index 1 and KShow of
            // length 3 gives pre of length 1, an empty pos and KShow.Substring(1, 2). This relies
            // on the text before it matching in length in KJ and KShow, and on the extracted part
            // being one character.
            if (DrawMode && w.KJ.Length > 1 && KanaHelper.IsSingleKjWord(w.KJ))
            {
                var kkanji = KanaHelper.StringWithoutKanas(w.KJ);
                var kkanjiIndex = w.KJ.IndexOf(kkanji);
                var kkanjiPre = w.KJ.Substring(0, kkanjiIndex);
                var kkanjiPos = w.KJ.Substring(kkanjiIndex + 1);
                var kana = w.KShow.Substring(kkanjiIndex, w.KShow.Length - kkanjiPre.Length - kkanjiPos.Length);

                var fs = new FormattedString();
                fs.Spans.Add(new Span { Text = kkanjiPre });
                fs.Spans.Add(new Span { Text = kana, ForegroundColor = (Color)Theme.PlayButtonColor });
                fs.Spans.Add(new Span { Text = kkanjiPos });

                BottomLabelText = fs;
            }
            else
                BottomLabelText = w.KShow;

            // First stage: only the wide buttons show, and the return keeps drawing and the picker
            // hidden.
            if (firstSelection)
            {
                questionViewDelegate.SetInstructionText("Which of these is...");
                IsBottomLabelVisible = false;
                FontFamily = Fonts.FontName(FontType.KanaFont);
                return;
            }
            else
            {
                // With audio on, OK stays as it was until AudioFinished enables it; with audio off
                // it is enabled at once.
                if (DB.Settings.AUDIOSPEED > 0)
                    App.AudioPlayer.Play(w);
                else
                    MakeOKButtonVisibleAndEnabled();

                IsBottomLabelVisible = true;
                FontFamily = Fonts.FontName(FontType.KanaFont);
            }

            MakeDrawOrMultiVisible();
        }
        /// <summary>
        /// Shows exactly one of the drawing view and the picker, chosen by DrawMode at the time of
        /// the call.
        /// </summary>
        private void MakeDrawOrMultiVisible()
        {
            var instructionText = DrawMode ? "Write this word..." : "Select the kanji...";
            questionViewDelegate.SetInstructionText(instructionText);

            IsDrawModeVisible = DrawMode ? true : false;
            IsMultiModeVisible = !DrawMode ? true : false;

            if (IsMultiModeVisible)
                IsMultiPickerEnabled = true;
        }
        protected override async Task LoadOptions()
        {
            // ConfigureAwait(false) lets the rest of this method, including the button property
            // sets, continue off the UI thread. At least four OptionTexts are expected, and
            // correctButtonNum becomes the index ButtonHit compares taps against.
            var trickyData = await Trickies.KanaWords(w, cramming).ConfigureAwait(false);
            correctButtonNum = trickyData.CorrectNum;

            Button0Text = trickyData.OptionTexts[0];
            Button1Text = trickyData.OptionTexts[1];
            Button2Text = trickyData.OptionTexts[2];
            Button3Text = trickyData.OptionTexts[3];

            // The base opacity fields start at 0, so the buttons only become visible here, once
            // options have loaded.
            Button0Opacity = 1;
            Button1Opacity = 1;
            Button2Opacity = 1;
            Button3Opacity = 1;
        }
        public int KanaButtonMaxHeight
        {
            get => !App.IsIOS ? 2000 : -1;
        }
        /// <summary>
        /// Writing is offered only when the WRITING setting is 1, the word passes IsSingleKjWord,
        /// FIRSTSINGLEKJ is 1 and both CORDS and RELS are non-empty; otherwise the picker is used.
        /// It is re-evaluated on every read, so its value follows setting changes.
        /// </summary>
        private bool DrawMode
        {
            get => DB.Settings.WRITING == 1
                && KanaHelper.IsSingleKjWord(w.KJ)
                && w.FIRSTSINGLEKJ == 1
                && !string.IsNullOrEmpty(w.CORDS)
                && !string.IsNullOrEmpty(w.RELS);
        }
        bool isWideButtonModeVisible;
        public bool IsWideButtonModeVisible
        {
            get => isWideButtonModeVisible;
            set => Set(ref isWideButtonModeVisible, value);
        }
        bool isDrawModeVisible;
        public bool IsDrawModeVisible
        {
            get => isDrawModeVisible;
            set => Set(ref isDrawModeVisible, value);
        }
        bool isMultiModeVisible;
        public bool IsMultiModeVisible
        {
            get => isMultiModeVisible;
            set => Set(ref isMultiModeVisible, value);
        }
        bool isPlayButtonVisible;
        public bool IsPlayButtonVisible
        {
            get => isPlayButtonVisible;
            set => Set(ref isPlayButtonVisible, value);
        }
        bool isOkButtonVisible;
        public bool IsOkButtonVisible
        {
            get => isOkButtonVisible;
            set => Set(ref isOkButtonVisible, value);
        }
        string cords, rels;
        public string Cords
        {
            get => cords;
            set => Set(ref cords, value);
        }
        public string Rels
        {
            get => rels;
            set => Set(ref rels, value);
        }
        string hintOpacity;
        public string HintOpacity
        {
            get => hintOpacity;
            set => Set(ref hintOpacity, value);
        }
        private string incorrectStrokeMessage;
        public string IncorrectStrokeMessage
        {
            get => incorrectStrokeMessage;
            set => Set(ref incorrectStrokeMessage, value);
        }
        string hintChar;
        public string HintChar
        {
            get => hintChar;
            set => Set(ref hintChar, value);
        }
        bool dotsVisible;
        public bool DotsVisible
        {
            get => dotsVisible;
            set => Set(ref dotsVisible, value);
        }

        bool correctFirstTime;
        public bool CorrectFirstTime
        {
            get => correctFirstTime;
            set => Set(ref correctFirstTime, value);
        }

        bool okButtonEnabled;
        public bool OKButtonEnabled
        {
            get => okButtonEnabled;
            set => Set(ref okButtonEnabled, value);
        }

        bool isMultiPickerEnabled;
        public bool IsMultiPickerEnabled
        {
            get => isMultiPickerEnabled;
            set => Set(ref isMultiPickerEnabled, value);
        }

        string okButtonText;
        public string OKButtonText
        {
            get => okButtonText;
            set => Set(ref okButtonText, value);
        }

        Color okButtonColor;
        public Color OKButtonColor
        {
            get => okButtonColor;
            set => Set(ref okButtonColor, value);
        }

        string multiPickerCorrectString, multiPickerTrickies;

        string LastDrawingIssue;

        bool reportIssueVisible = false;
        public bool ReportIssueVisible
        {
            get => reportIssueVisible;
            set => Set(ref reportIssueVisible, value);
        }

        double playAndOkButtonOpacity;
        public double PlayAndOkButtonOpacity
        {
            get => playAndOkButtonOpacity;
            set => Set(ref playAndOkButtonOpacity, value);
        }

        /// <summary>
        /// Used both as the Partial starting opacity and after Show Hint is pressed.
        /// </summary>
        const string partialHintOpacity = "0.1";

        /// <summary>
        /// True while the shared button acts as Show Hint; set by the show and hide helpers on the
        /// main thread and read by OkButtonHit.
        /// </summary>
        bool isOkButtonShowingHint = false;
        private void SetMultiPickerData()
        {
            MultiPickerCorrectString = w.KJ;
            MultiPickerTrickies = Trickies.KjChars(w, cramming).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Tags the report with HintChar plus a suffix that tells cramming from review sessions,
        /// and passes the last stroke message.
        /// </summary>
        public ICommand ReportIssueButtonHit => new Command(async () =>
        {
            var kanaWord = cramming ? HintChar + "||cramDrw" : HintChar + "||revDrw";
            questionViewDelegate.ShowReportIssueView(kanaWord, IncorrectStrokeMessage);
        });

        /// <summary>
        /// The report button appears only when premium content has been purchased.
        /// </summary>
        private void ShowReportIssueButton()
        {
            if(App.PremiumContentPurchased)
                ReportIssueVisible = true;
        }
        public ICommand DrawViewDone
        {
            // Run by the drawing view when it finishes. A non-empty IncorrectStrokeMessage means
            // the drawing was rejected: for 一 and 四 an instruction image is shown instead of the
            // report button. An empty message means success: the final OK appears, plus the report
            // button when CorrectFirstTime is false.
            get => new Command(async () =>
            {
                if (!string.IsNullOrEmpty(IncorrectStrokeMessage) && w != null && w.KJ.Equals("一"))
                    questionViewDelegate.ShowInstructionImage("Draw each stroke from the green to red dot.", "OneWritingHint.png");
                else if (!string.IsNullOrEmpty(IncorrectStrokeMessage) && w != null && w.KJ.Equals("四"))
                    questionViewDelegate.ShowInstructionImage("Draw each stroke from the green to red dot.", "FourWritingHint.png");
                else if (string.IsNullOrEmpty(IncorrectStrokeMessage))
                {
                    if (!CorrectFirstTime)
                        ShowReportIssueButton();

                    MakeOKButtonVisibleAndEnabled();
                    // MakeOKButtonVisibleAndEnabled only enables and undims; ShowOKButton sets
                    // visibility, text and color and clears the hint role.
                    ShowOKButton();
                }
                else
                    ShowReportIssueButton();
            });
        }
        /// <summary>
        /// Hides the Show Hint button without clearing CorrectFirstTime, unlike pressing the button
        /// itself.
        /// </summary>
        public ICommand DrawViewHideHint
        {
            get => new Command(async () =>
            {
                HideOKOrHintButton();
            });
        }

        public ICommand PlayButtonHit
        {
            get => new Command(() =>
            {
                // OK is disabled and dimmed while audio plays; AudioFinished re-enables it.
                OKButtonEnabled = false;
                PlayAndOkButtonOpacity = 0.5;
                App.AudioPlayer.Play(w);
            });
        }

        public ICommand OkButtonHit
        {
            get => new Command(() =>
            {
                // Runs on the main thread, the same thread the button helpers use to set
                // isOkButtonShowingHint.
                Device.BeginInvokeOnMainThread(() =>
                {
                    // Hint role: reveals dots and the partial guide, clears CorrectFirstTime, then
                    // hides the button so the user keeps writing.
                    if (isOkButtonShowingHint)
                    {
                        CorrectFirstTime = false;

                        DotsVisible = true;
                        HintOpacity = partialHintOpacity;
                        HideOKOrHintButton();
                    }
                    else
                    {
                        // Unsubscribed before reporting so no later audio finish calls
                        // AudioFinished on this instance.
                        App.AudioPlayer.audioFinished -= AudioFinished;

                        // Correct only if no wrong wide button was tapped and CorrectFirstTime is
                        // true.
                        questionViewDelegate.QuestionAnswered(firstQuestionAnsweredCorrectly && CorrectFirstTime);

                        if (IsDrawModeVisible)
                        {
                            // Sent on a background task without awaiting; numWrong is 1 when
                            // CorrectFirstTime is false and 0 otherwise.
                            Task.Run(async () =>
                            {
                                var numWrong = CorrectFirstTime ? 0 : 1;

                                await ServerHelper.SendDrawResult(hintChar, numWrong).ConfigureAwait(false);
                            });
                        }
                    }
                });
            });
        }
        /// <summary>
        /// A correct pick moves to the second stage by rerunning SetUIForMode with firstSelection
        /// cleared. A wrong pick vibrates, dims that button to 0.15 and leaves the rest tappable,
        /// so the user can keep trying but the question is already marked wrong.
        /// </summary>
        protected override void ButtonHit(int buttonNum)
        {
            if (buttonNum == correctButtonNum)
            {
                firstSelection = false;
                SetUIForMode(mode);
            }
            else
            {
                App.Vibrate();

                firstQuestionAnsweredCorrectly = false;

                MakeBottonHalfVisible(buttonNum);
            }
        }
        /// <summary>
        /// Subscribed in the base constructor and removed in OkButtonHit.
        /// </summary>
        protected override void AudioFinished(object sender, System.EventArgs args)
        {
            MakeOKButtonVisibleAndEnabled();
        }

        /// <summary>
        /// Enables and undims the OK button without changing its visibility or text.
        /// </summary>
        private void MakeOKButtonVisibleAndEnabled()
        {
            OKButtonEnabled = true;
            PlayAndOkButtonOpacity = 1;
        }

        private void ShowOKButton()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsPlayButtonVisible = true;

                OKButtonColor = (Color)Theme.AffirmativeButtonColor;
                OKButtonText = "OK";

                IsOkButtonVisible = true;

                isOkButtonShowingHint = false;

                IsMultiPickerEnabled = false;
            });
        }

        /// <summary>
        /// Turns the shared button into Show Hint with the caution color and hides the play button;
        /// unlike the other two helpers it leaves IsMultiPickerEnabled alone.
        /// </summary>
        private void ShowHintButton()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsPlayButtonVisible = false;

                OKButtonColor = (Color)Theme.CautionButtonColor;
                OKButtonText = "Show Hint";

                IsOkButtonVisible = true;

                isOkButtonShowingHint = true;
            });
        }

        /// <summary>
        /// Hides the shared button and re-enables the picker, and clears the hint role so
        /// OkButtonHit takes the answer branch next time.
        /// </summary>
        private void HideOKOrHintButton()
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                IsPlayButtonVisible = false;

                OKButtonText = "";

                IsOkButtonVisible = false;

                isOkButtonShowingHint = false;

                IsMultiPickerEnabled = true;
            });
        }

        /// <summary>
        /// Progress 2 or below, negatives included, shows the full hint, 3 a partial one, and 4 or
        /// above none.
        /// </summary>
        private static HintVisibility GetHintVisibilityForProgress(int progress)
        {
            if (progress <= 2)
                return HintVisibility.Show;
            else if (progress == 3)
                return HintVisibility.Partial;
            else
                return HintVisibility.Hidden;
        }
        public bool IsIOSMultiPickerVisible
        {
            get => App.IsIOS;
        }

        public bool IsAndroidMultiPickerVisible
        {
            get => App.IsAndroid;
        }

        public Color DrwViewBackgroundColor
        {
            get => (Color)Theme.ButtonBackgroundColor;
        }

        public string SpecialType
        {
            get => specialType;
            set => Set(ref specialType, value);
        }

        public bool IsSpecialTypeVisible => !string.IsNullOrEmpty(SpecialType);

        public string MultiPickerCorrectString
        {
            get => multiPickerCorrectString;
            set => Set(ref multiPickerCorrectString, value);
        }
        public string MultiPickerTrickies
        {
            get => multiPickerTrickies;
            set => Set(ref multiPickerTrickies, value);
        }
    }
}
