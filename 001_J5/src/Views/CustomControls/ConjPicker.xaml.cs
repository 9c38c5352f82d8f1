/*
 * Draws and runs a three-part word-building quiz whose choices come from comma-separated strings:
 * entry 0 of each string is the correct part and entries 1 to 4 become buttons. Changes to size,
 * visibility, mids or endings queue Draw on the main thread, which clears the layout, resets the
 * answer state and places four rows of buttons sized from the last allocated size. Each slot is a
 * styled CustomButton under a transparent Button whose press reaches ButtonPressed by a short id.
 * ButtonPressed checks the text against the correct part, greys out buttons, and once every
 * required part is found runs DoneWrongCommand or DoneCorrectCommand.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConjPicker : ContentView
    {
        /// <summary>
        /// Last positive size passed to OnSizeAllocated; Draw lays out from these fields rather
        /// than from the Width and Height properties.
        /// </summary>
        private double width;
        private double height;
        /// <summary>
        /// Visual buttons from the most recent Draw, looked up by id in ButtonPressed; the mid
        /// fields keep their old references when a draw has no middle column.
        /// </summary>
        private Button stem1, stem2, stem3, stem4, mid1, mid2, mid3, mid4, ending1, ending2, ending3, ending4;
        /// <summary>
        /// Correct text for each group, taken from entry 0 of its CSV; presses are judged by
        /// comparing button text to these.
        /// </summary>
        private string correctStem, correctMid, correctEnding;
        /// <summary>
        /// correctMidPicked starts true so that, without a middle column, a round completes on stem
        /// and ending alone; AnsweredIncorrectly stays set until the next Draw.
        /// </summary>
        private bool correctStemPicked, correctMidPicked = true, correctEndingPicked, AnsweredIncorrectly;

        #region Bindable Properties
        /// <summary>
        /// Each CSV property is a plain auto property that the change callback fills from the
        /// bindable value; assigning it directly goes around SetValue, so it raises no change and
        /// triggers no redraw.
        /// </summary>
        public string StemsCSV { get; set; }
        static void StemsCSVPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ConjPicker)bindable).StemsCSV = (string)newValue;
        }
        /// <summary>
        /// A stems change alone does not trigger Draw, because OnPropertyChanged does not check for
        /// "StemsCSV"; the new value is used at the next triggering change.
        /// </summary>
        public static readonly BindableProperty StemsCSVProperty = BindableProperty.Create("StemsCSV", typeof(string), typeof(ConjPicker), "", BindingMode.OneWay, null, StemsCSVPropertyChanged);

        public string MidsCSV { get; set; }
        static void MidsCSVPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ConjPicker)bindable).MidsCSV = (string)newValue;
        }
        public static readonly BindableProperty MidsCSVProperty = BindableProperty.Create("MidsCSV", typeof(string), typeof(ConjPicker), "", BindingMode.OneWay, null, MidsCSVPropertyChanged);

        public string EndingsCSV { get; set; }
        static void EndingsCSVPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ConjPicker)bindable).EndingsCSV = (string)newValue;
        }
        public static readonly BindableProperty EndingsCSVProperty = BindableProperty.Create("EndingsCSV", typeof(string), typeof(ConjPicker), "", BindingMode.OneWay, null, EndingsCSVPropertyChanged);

        public string FontFamily { get; set; }
        static void FontFamilyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ConjPicker)bindable).FontFamily = (string)newValue;
        }
        /// <summary>
        /// The font is read only when DrawButton creates buttons, so a change shows on the next
        /// redraw.
        /// </summary>
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create("FontFamily", typeof(string), typeof(ConjPicker), "", BindingMode.OneWay, null, FontFamilyPropertyChanged);

        public bool IncludeCenters { get; set; } = true;
        static void IncludeCentersPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((ConjPicker)bindable).IncludeCenters = (bool)newValue;
        }
        /// <summary>
        /// Default true both here and on the auto property, so the middle column is allowed until a
        /// binding sets false; changing it does not itself trigger a redraw.
        /// </summary>
        public static readonly BindableProperty IncludeCentersProperty = BindableProperty.Create("IncludeCenters", typeof(bool), typeof(ConjPicker), true, BindingMode.OneWay, null, IncludeCentersPropertyChanged);

        public ICommand DoneCorrectCommand
        {
            get => (ICommand)GetValue(DoneCorrectCommandProperty);
            set => SetValue(DoneCorrectCommandProperty, value);
        }
        /// <summary>
        /// Both commands are run through Execute with a null parameter when a round finishes.
        /// </summary>
        public static readonly BindableProperty DoneCorrectCommandProperty = BindableProperty.Create("DoneCorrectCommand", typeof(ICommand), typeof(ConjPicker), null, BindingMode.TwoWay, propertyChanged: null);

        public ICommand DoneWrongCommand
        {
            get => (ICommand)GetValue(DoneWrongCommandProperty);
            set => SetValue(DoneWrongCommandProperty, value);
        }
        public static readonly BindableProperty DoneWrongCommandProperty = BindableProperty.Create("DoneWrongCommand", typeof(ICommand), typeof(ConjPicker), null, BindingMode.TwoWay, propertyChanged: null);
        #endregion

        /// <summary>
        /// Ratio of the control's width to the height of the whole button block; with width 360 the
        /// block is 360 / 1.16 ≈ 310.3 tall.
        /// </summary>
        private static double Button_Width_To_Height_Ratio = 1.16;
        /// <summary>
        /// Gap in layout units between neighbouring columns, and the per-row spacing used in the
        /// vertical layout.
        /// </summary>
        private static int Pixels_Between_Buttons = 20;
        private static int Corner_Radius = 14;
        /// <summary>
        /// Fractions of a button's height and width handed to CustomButton as its MaxHeightOverride
        /// and MaxWidthOverride.
        /// </summary>
        private static double Button_Text_Height_Ratio = 0.8;
        private static double Button_Text_Width_Ratio = 0.85;

        public ConjPicker()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only these property names lead to a redraw; Width and Height start at -1 before
            // layout, which the check below excludes.
            if (propertyName == "Width" || propertyName == "Height" || propertyName == "IsVisible" 
                || propertyName == "MidsCSV" || propertyName == "EndingsCSV")
            {
                if (Height > -1 && Width > -1)
                {
                    // Queued on the main thread rather than run inline, since Draw clears and
                    // rebuilds the layout's children.
                    Device.BeginInvokeOnMainThread(() => Draw());
                }
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Non-positive sizes are ignored so a collapsed layout pass cannot zero the size that
            // Draw relies on.
            if (width > 0 && height > 0)
            {
                this.width = width;
                this.height = height;
            }
        }

        private void Draw()
        {
            // Each redraw also starts a fresh round, because the answer flags are reset below.
            AbsoluteLayoutView.Children.Clear(); // Remove previously drawn buttons before redrawing

            string[] stems = (StemsCSV ?? "").Split(',');

            string[] endings = (EndingsCSV ?? "").Split(',');

            // Fewer than five stems or endings leaves the view empty, since the layout was already
            // cleared; entries past the fifth are ignored.
            if (stems.Length < 5 || endings.Length < 5)
            {
                return;
            }

            correctStem = stems[0];
            string stemText2 = stems[1];
            string stemText3 = stems[2];
            string stemText4 = stems[3];
            string stemText5 = stems[4];
            correctEnding = endings[0];
            string endingText2 = endings[1];
            string endingText3 = endings[2];
            string endingText4 = endings[3];
            string endingText5 = endings[4];

            bool needVisible = false;
            correctStemPicked = false;
            // A round needs no middle unless a valid mids list below says otherwise.
            correctMidPicked = true;
            correctEndingPicked = false;
            AnsweredIncorrectly = false;
            correctMid = "";
            string midText1 = "";
            string midText2 = "";
            string midText3 = "";
            string midText4 = "";

            if (!String.IsNullOrEmpty(MidsCSV))
            {
                string[] mids = MidsCSV.Split(',');
                // Mids are used only with exactly five entries; an empty entry 0 or IncludeCenters
                // false marks the middle as already satisfied, so it never blocks completion.
                if (mids.Length == 5)
                {
                    correctMidPicked = mids[0] == "" || !IncludeCenters;
                    needVisible = true;
                    correctMid = mids[0];
                    midText1 = mids[1];
                    midText2 = mids[2];
                    midText3 = mids[3];
                    midText4 = mids[4];
                }
            }
            double buttonHeightTotal = width / Button_Width_To_Height_Ratio;
            // The block is anchored to the bottom: with height 400 and block 310.3, startY is
            // 89.7; if the block is taller than the control it starts at 0 and is clamped to the
            // control height.
            double startY = buttonHeightTotal > height ? 0 : height - buttonHeightTotal;

            // Local that shadows the Height property; it holds the block height actually used.
            double Height = buttonHeightTotal > height ? height : buttonHeightTotal;
            // Four gaps are subtracted while only three fall between rows, so the last row ends
            // one gap above the block's bottom; with a block of 310.3, buttonHeight is (310.3 -
            // 80) / 4 ≈ 57.6.
            double totalButtonHeight = Height - Pixels_Between_Buttons * (4); // Remove the spacing between the rows
            double buttonHeight = (totalButtonHeight) / 4.0; // 4 rows of buttons
            if (needVisible && IncludeCenters)
            {
                // Three columns where the middle buttons are square: with width 360, (360 - 40 -
                // 57.6) / 2 ≈ 131.2 per side column, and the ending column starts at 131.2 + 20 +
                // 57.6 + 20 = 228.8.
                double buttonWidth = (width - Pixels_Between_Buttons * 2 - buttonHeight) / 2; // Remove pixel spaces and mid button, divide in half
                stem1 = DrawButton(0, startY, stemText2, buttonWidth, buttonHeight, "s1");
                stem2 = DrawButton(0, startY + (buttonHeight + Pixels_Between_Buttons) * 1, stemText3, buttonWidth, buttonHeight, "s2");
                stem3 = DrawButton(0, startY + (buttonHeight + Pixels_Between_Buttons) * 2, stemText4, buttonWidth, buttonHeight, "s3");
                stem4 = DrawButton(0, startY + (buttonHeight + Pixels_Between_Buttons) * 3, stemText5, buttonWidth, buttonHeight, "s4");

                double rightX = buttonWidth + Pixels_Between_Buttons;

                mid1 = DrawButton(rightX, startY, midText1, buttonHeight, buttonHeight, "m1");
                mid2 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 1, midText2, buttonHeight, buttonHeight, "m2");
                mid3 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 2, midText3, buttonHeight, buttonHeight, "m3");
                mid4 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 3, midText4, buttonHeight, buttonHeight, "m4");

                rightX += buttonHeight + Pixels_Between_Buttons;
                ending1 = DrawButton(rightX, startY, endingText2, buttonWidth, buttonHeight, "e1");
                ending2 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 1, endingText3, buttonWidth, buttonHeight, "e2");
                ending3 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 2, endingText4, buttonWidth, buttonHeight, "e3");
                ending4 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 3, endingText5, buttonWidth, buttonHeight, "e4");
            }
            else
            {
                // Two columns with one gap: with width 360 each is (360 - 20) / 2 = 170 wide and
                // the endings start at 190.
                double buttonWidth = (width - Pixels_Between_Buttons) / 2; // Remove pixel space, divide in half
                stem1 = DrawButton(0, startY, stemText2, buttonWidth, buttonHeight, "s1");
                stem2 = DrawButton(0, startY + (buttonHeight + Pixels_Between_Buttons) * 1, stemText3, buttonWidth, buttonHeight, "s2");
                stem3 = DrawButton(0, startY + (buttonHeight + Pixels_Between_Buttons) * 2, stemText4, buttonWidth, buttonHeight, "s3");
                stem4 = DrawButton(0, startY + (buttonHeight + Pixels_Between_Buttons) * 3, stemText5, buttonWidth, buttonHeight, "s4");

                double rightX = buttonWidth + Pixels_Between_Buttons;

                ending1 = DrawButton(rightX, startY, endingText2, buttonWidth, buttonHeight, "e1");
                ending2 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 1, endingText3, buttonWidth, buttonHeight, "e2");
                ending3 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 2, endingText4, buttonWidth, buttonHeight, "e3");
                ending4 = DrawButton(rightX, startY + (buttonHeight + Pixels_Between_Buttons) * 3, endingText5, buttonWidth, buttonHeight, "e4");
            }
        }

        private Button DrawButton(double startX, double startY, string text, double buttonWidth, double buttonHeight, string buttonId)
        {
            // The visible, styled button; it receives no presses directly because the transparent
            // button added after it sits on top.
            var customButton = new CustomButton
            {
                Text = text,
                FontFamily = FontFamily,
                BackgroundColor = Theme.ButtonBackgroundColor,
                CornerRadius = Corner_Radius,
                BorderColor = Color.Transparent,
            };
            customButton.MaxWidthOverride = Button_Text_Width_Ratio * buttonWidth;
            customButton.MaxHeightOverride = Button_Text_Height_Ratio * buttonHeight;
            var bounds = new Rectangle(startX, startY, buttonWidth, buttonHeight);
            AbsoluteLayout.SetLayoutBounds(customButton, bounds);
            AbsoluteLayoutView.Children.Add(customButton);

            // Added later, so it is drawn above the styled button and takes the touch; its text is
            // kept so the slot's content matches.
            var mainButton = new Button();
            mainButton.Text = text;
            mainButton.TextColor = Color.Transparent;
            mainButton.BackgroundColor = Color.Transparent;
            // The id is captured per slot, and sender is always this control; the id alone decides
            // which group and button ButtonPressed acts on.
            mainButton.Pressed += (s, e) => ButtonPressed(this, new ConjButtonHitEventArgs(buttonId));
            bounds = new Rectangle(startX, startY, buttonWidth, buttonHeight);
            AbsoluteLayout.SetLayoutBounds(mainButton, bounds);
            AbsoluteLayoutView.Children.Add(mainButton);

            // The styled button is returned, so greying and the IsEnabled check act on it while
            // the overlay stays active.
            return customButton;
        }

        private void ButtonPressed(object sender, ConjButtonHitEventArgs eventArgs)
        {
            // Unknown ids map to null and are ignored below.
            Button sentButton = eventArgs.ButtonID == "s1" ? stem1 : eventArgs.ButtonID == "s2" ? stem2 : eventArgs.ButtonID == "s3" ? stem3 : eventArgs.ButtonID == "s4" ? stem4
                : eventArgs.ButtonID == "m1" ? mid1 : eventArgs.ButtonID == "m2" ? mid2 : eventArgs.ButtonID == "m3" ? mid3 : eventArgs.ButtonID == "m4" ? mid4
                : eventArgs.ButtonID == "e1" ? ending1 : eventArgs.ButtonID == "e2" ? ending2 : eventArgs.ButtonID == "e3" ? ending3 : eventArgs.ButtonID == "e4" ? ending4 : null;
            // Presses on greyed slots still reach here through the overlay, so the disabled state
            // is checked; once all parts are found, further presses do nothing and the commands
            // cannot fire twice.
            if (sentButton == null || !sentButton.IsEnabled || (correctStemPicked && correctMidPicked && correctEndingPicked))
            {
                return;
            }
            if (eventArgs.ButtonID.StartsWith("s"))
            {
                // Matching is by text, so any button whose text equals the correct part counts as
                // correct and stays enabled while the others in the group are greyed without being
                // counted wrong.
                if (sentButton.Text == correctStem)
                {
                    if (stem1.Text != correctStem)
                    {
                        GreyOutButton(stem1, 0.15, false);
                    }
                    if (stem2.Text != correctStem)
                    {
                        GreyOutButton(stem2, 0.15, false);
                    }
                    if (stem3.Text != correctStem)
                    {
                        GreyOutButton(stem3, 0.15, false);
                    }
                    if (stem4.Text != correctStem)
                    {
                        GreyOutButton(stem4, 0.15, false);
                    }
                    correctStemPicked = true;
                }
                else
                {
                    // A wrong pick greys only the pressed button and marks the round as answered
                    // wrongly; the user can keep choosing within the group.
                    GreyOutButton(sentButton, 0.15, true);
                }
            }
            else if (eventArgs.ButtonID.StartsWith("m"))
            {
                if (sentButton.Text == correctMid)
                {
                    if (mid1.Text != correctMid)
                    {
                        GreyOutButton(mid1, 0.15, false);
                    }
                    if (mid2.Text != correctMid)
                    {
                        GreyOutButton(mid2, 0.15, false);
                    }
                    if (mid3.Text != correctMid)
                    {
                        GreyOutButton(mid3, 0.15, false);
                    }
                    if (mid4.Text != correctMid)
                    {
                        GreyOutButton(mid4, 0.15, false);
                    }
                    correctMidPicked = true;
                }
                else
                {
                    GreyOutButton(sentButton, 0.15, true);
                }
            }
            else if (eventArgs.ButtonID.StartsWith("e"))
            {
                if (sentButton.Text == correctEnding)
                {
                    if (ending1.Text != correctEnding)
                    {
                        GreyOutButton(ending1, 0.15, false);
                    }
                    if (ending2.Text != correctEnding)
                    {
                        GreyOutButton(ending2, 0.15, false);
                    }
                    if (ending3.Text != correctEnding)
                    {
                        GreyOutButton(ending3, 0.15, false);
                    }
                    if (ending4.Text != correctEnding)
                    {
                        GreyOutButton(ending4, 0.15, false);
                    }
                    correctEndingPicked = true;
                }
                else
                {
                    GreyOutButton(sentButton, 0.15, true);
                }
            }

            if (correctStemPicked && correctMidPicked && correctEndingPicked)
            {
                // When the middle column was drawn with an empty correct middle, none of its
                // buttons can match, so they are greyed here to show that group needed no answer.
                if (mid1 != null && mid2 != null && mid3 != null && mid4 != null && correctMid == "") // If mids was not being used 
                {
                    GreyOutButton(mid1, 0.15, false);
                    GreyOutButton(mid2, 0.15, false);
                    GreyOutButton(mid3, 0.15, false);
                    GreyOutButton(mid4, 0.15, false);
                }
                // One wrong pick anywhere in the round sends DoneWrongCommand even though the user
                // went on to find every correct part.
                if (AnsweredIncorrectly)
                {
                    Execute(DoneWrongCommand); // Because all three are done already, consider that stem/mid/ending was answered wrong first.
                }
                else
                {
                    Execute(DoneCorrectCommand); // All three are done by user, and we have not answered incorrectly so we have never "reset", pass up answered correctly
                }
            }
        }

        private void GreyOutButton(Button button, double opacity, bool setWrong)
        {
            // Opacity 0.15 together with IsEnabled false is what makes ButtonPressed ignore this
            // slot from then on.
            button.Opacity = opacity;
            button.IsEnabled = false;
            if (setWrong)
            {
                // Only wrong picks vibrate and set the flag; greying the other choices after a
                // correct pick passes false.
                App.Vibration.Vibrate();
                AnsweredIncorrectly = true;
            }
        }

        public static void Execute(ICommand command)
        {
            // A null command does nothing, and a command whose CanExecute(null) is false is
            // skipped without notice.
            if (command == null) return;
            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
