/*
 * Shows four answer buttons in a two-by-two grid at the bottom of the view and reports through one
 * of two bound commands once the button whose text equals CorrectAnswer is pressed. Text and font
 * values arrive as bindable properties whose change callbacks copy them into plain
 * auto-properties. OnPropertyChanged queues Draw on the main thread when size, visibility or a
 * button text changes and all four texts are non-null. Draw rebuilds every child and resets the
 * answer state, so each redraw starts the question over. Presses flow through ButtonPressed, which
 * greys out wrong picks and, on the right one, runs DoneWrongCommand if any wrong pick came first,
 * else DoneCorrectCommand.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;
using Xamarin.Forms;

namespace J5.Views.CustomControls
{
    [DesignTimeVisible(true)]
    public partial class WordFourButtonPicker : ContentView
    {
        #region Drawing Properties

        /// <summary>
        /// Last positive size from OnSizeAllocated; Draw sizes the grid from these fields, not from
        /// the Width and Height properties.
        /// </summary>
        double width = 0;
        double height = 0;

        /// <summary>
        /// The grid's height is its width divided by this ratio, so a 348-wide view gets a 300-high
        /// grid.
        /// </summary>
        static double Button_Width_To_Height_Ratio = 1.16;
        static int Pixels_Between_Buttons = 20;
        
        /// <summary>
        /// Hold the visible CustomButton of each cell, not the transparent button that takes the
        /// press, so greying out and the IsEnabled check act on the card.
        /// </summary>
        Button button1;
        Button button2;
        Button button3;
        Button button4;

        /// <summary>
        /// Reset by Draw; AnsweredIncorrectly chooses which command runs once the right answer is
        /// picked, and Answered blocks further presses.
        /// </summary>
        bool AnsweredIncorrectly = false;
        bool Answered = false;

        #endregion

        #region Drawing Styles

        // Size Button Border
        static int Corner_Radius = 14;
        /// <summary>
        /// Fractions of a cell's width and height handed to CustomButton as text size limits.
        /// </summary>
        static double Button_Text_Height_Ratio = 0.8;
        static double Button_Text_Width_Ratio = .85;

        #endregion

        #region Binable Properties

        #region Button1Text

        public static readonly BindableProperty Button1TextProperty =
			BindableProperty.Create(
				"Button1Text",
				typeof(string),
				typeof(WordFourButtonPicker),
                "",
                propertyChanged: Button1TextPropertyChanged);

        /// <summary>
        /// Plain auto-property, so it stays null until the change callback below sets it;
        /// OnPropertyChanged waits for all four texts to be non-null before drawing.
        /// </summary>
        public string Button1Text { get; set; }

        /// <summary>
        /// Copies the bound value into the auto-property; the other text and font callbacks below
        /// work the same way.
        /// </summary>
        private static void Button1TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var classInstance = (WordFourButtonPicker)bindable;

            classInstance.Button1Text = (string)newValue;
        }

        #endregion

        #region Button2Text

        public static readonly BindableProperty Button2TextProperty =
			BindableProperty.Create(
				"Button2Text",
				typeof(string),
				typeof(WordFourButtonPicker),
                "",
                propertyChanged: Button2TextPropertyChanged);

        public string Button2Text { get; set; }

        private static void Button2TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var classInstance = (WordFourButtonPicker)bindable;

            classInstance.Button2Text = (string)newValue;
        }

        #endregion

        #region Button3Text

        public static readonly BindableProperty Button3TextProperty =
			BindableProperty.Create(
				"Button3Text",
				typeof(string),
				typeof(WordFourButtonPicker),
                "",
                propertyChanged: Button3TextPropertyChanged);

        public string Button3Text { get; set; }

        private static void Button3TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var classInstance = (WordFourButtonPicker)bindable;

            classInstance.Button3Text = (string)newValue;
        }

        #endregion

        #region Button4Text

        public static readonly BindableProperty Button4TextProperty =
			BindableProperty.Create(
				"Button4Text",
				typeof(string),
				typeof(WordFourButtonPicker),
                "",
                propertyChanged: Button4TextPropertyChanged);

        public string Button4Text { get; set; }

        private static void Button4TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var classInstance = (WordFourButtonPicker)bindable;

            classInstance.Button4Text = (string)newValue;
        }

        #endregion

        #region FontFamily

        public static readonly BindableProperty FontFamilyProperty =
            BindableProperty.Create(
                "FontFamily",
                typeof(string),
                typeof(WordFourButtonPicker),
                "",
                propertyChanged: FontFamilyPropertyChanged);

        public string FontFamily { get; set; }

        private static void FontFamilyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var classInstance = (WordFourButtonPicker)bindable;

            classInstance.FontFamily = (string)newValue;
        }

        #endregion

        #region CorrectAnswer

        public static readonly BindableProperty CorrectAnswerProperty =
            BindableProperty.Create(
                "CorrectAnswer",
                typeof(string),
                typeof(WordFourButtonPicker),
                "",
                propertyChanged: CorrectAnswerPropertyChanged);

        public string CorrectAnswer { get; set; }

        private static void CorrectAnswerPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var classInstance = (WordFourButtonPicker)bindable;

            classInstance.CorrectAnswer = (string)newValue;
        }

        #endregion

        #region DoneCorrectCommand
        /// <summary>
        /// Commands are executed through Execute, which skips a null command or one whose
        /// CanExecute returns false.
        /// </summary>
        public static readonly BindableProperty DoneCorrectCommandProperty = BindableProperty.Create("DoneCorrectCommand", typeof(ICommand), typeof(Hint), null, BindingMode.OneWay);
        public ICommand DoneCorrectCommand
        {
            get { return (ICommand)GetValue(DoneCorrectCommandProperty); }
            set { SetValue(DoneCorrectCommandProperty, value); }
        }
        #endregion

        #region DoneWrongCommand
        public static readonly BindableProperty DoneWrongCommandProperty = BindableProperty.Create("DoneWrongCommand", typeof(ICommand), typeof(Hint), null, BindingMode.OneWay);
        public ICommand DoneWrongCommand
        {
            get { return (ICommand)GetValue(DoneWrongCommandProperty); }
            set { SetValue(DoneWrongCommandProperty, value); }
        }
        #endregion
        #endregion
        #region Constructor

        public WordFourButtonPicker()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        /// <summary>
        /// Logs every property name to the console before handling it.
        /// </summary>
        protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            System.Console.WriteLine("--- " + propertyName);
            base.OnPropertyChanged(propertyName);
            // CorrectAnswer and FontFamily changes do not trigger a redraw; they are read when a
            // cell is drawn or pressed.
            if(propertyName == "Width" || propertyName == "Height" || propertyName == "IsVisible" || propertyName == "Button1Text" || propertyName == "Button2Text" || propertyName == "Button3Text" || propertyName == "Button4Text")
            {
                // Width and Height are -1 before layout, so this skips drawing until the view has
                // been measured.
                if(Height > -1 && Width > -1 && IsVisible == true && Button1Text != null && Button2Text != null && Button3Text != null && Button4Text != null)
                {
                    // Posting to the main thread means several changes in a row queue several
                    // draws; each one clears the old children first, so only the last layout
                    // remains.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Draw();
                    });
                }
            }
        }

        /// <summary>
        /// Zero or negative sizes are ignored so the last usable size is kept for Draw.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            if (width > 0 && height > 0)
            {
                this.width = width;
                this.height = height;
            }
        }

        #endregion

        #region Draw

        void Draw()
        {
            #region Remove Old Stuff
            // Clearing and resetting here means a redraw discards any earlier wrong picks and a
            // finished answer.
            AbsoluteLayoutView.Children.Clear();
            AnsweredIncorrectly = false;
            Answered = false;
            #endregion

            // Example: width 348 and height 400 give 300 here.
            var ButtonHeight = width/ Button_Width_To_Height_Ratio;

            // The grid sits at the bottom when it fits (400 - 300 = 100); when it is taller than
            // the view it starts at the top.
            var StartY = ButtonHeight > height ? 0 : height - ButtonHeight;

            // Despite its name this is each cell's height: half of the grid height, capped at the
            // view height, less the 20 gap, so (300 - 20) / 2 = 140.
            var ButtonWidth = ((ButtonHeight > height ? height : ButtonHeight) - Pixels_Between_Buttons)/2;

            // Each cell's width: (348 - 20) / 2 = 164.
            var TotalWidth = (width - Pixels_Between_Buttons) / 2;

            System.Console.WriteLine("---------------- " + Button1Text + " ----------------");
            // Cells 1 and 2 form the left column and 3 and 4 the right; with the example numbers
            // they sit at x 0 or 179 and y 100 or 255, offset by 15 rather than 20.
            button1 = DrawButton(0, StartY, Button1Text, TotalWidth, ButtonWidth, 1);
            button2 = DrawButton(0, StartY + ButtonWidth + 15, Button2Text, TotalWidth, ButtonWidth, 2);
            button3 = DrawButton(TotalWidth + 15, StartY, Button3Text, TotalWidth, ButtonWidth, 3);
            button4 = DrawButton(TotalWidth + 15, StartY + ButtonWidth + 15, Button4Text, TotalWidth, ButtonWidth, 4);
        }

        /// <summary>
        /// Stacks up to three views on the same rectangle; children added later are drawn on top.
        /// </summary>
        Button DrawButton(double startX, double startY, string text, double buttonWidth, double buttonHeight, int buttonNum)
        {
            #region Card Button

            var CardButton = new CustomButton();
            // On Android, text containing "[" is left off the card and drawn by the FuriganaLabel
            // instead.
            CardButton.Text = App.IsAndroid && text.Contains("[") ? "" : text;
            CardButton.FontFamily = FontFamily;
            CardButton.BackgroundColor = Theme.ButtonBackgroundColor;
            CardButton.CornerRadius = Corner_Radius;
            CardButton.BorderColor = Color.Transparent;
            CardButton.MaxWidthOverride = Button_Text_Width_Ratio * buttonWidth;
            CardButton.MaxHeightOverride = Button_Text_Height_Ratio * buttonHeight;
            CardButton.TextColor = Color.White;
            var CardButtonBounds = new Rectangle(startX, startY, buttonWidth, buttonHeight);
            AbsoluteLayout.SetLayoutBounds(CardButton, CardButtonBounds);
            AbsoluteLayoutView.Children.Add(CardButton);

            // Invisible button laid over the card that receives the touch; its text is the same
            // but transparent.
            var SelectedButton = new Button();
            SelectedButton.Text = text;
            SelectedButton.TextColor = Color.Transparent;
            SelectedButton.BackgroundColor = Color.Transparent;
            // The label is InputTransparent so presses pass through to the button added after it.
            if(App.IsAndroid && text.Contains("["))
            {
                var FuriLabel = new FuriganaLabel();
                FuriLabel.LabelText = text;
                FuriLabel.KanjiFontName = FontFamily;
                FuriLabel.KanjiColor = Color.White;
                FuriLabel.FuriganaColor = Color.FromHex("8692A2");
                FuriLabel.InputTransparent = true;
                
                var FuriLabelBounds = new Rectangle(startX, startY, buttonWidth, buttonHeight);
                AbsoluteLayout.SetLayoutBounds(FuriLabel, FuriLabelBounds);
                AbsoluteLayoutView.Children.Add(FuriLabel);
            }
            // Any buttonNum outside 1 to 4 gets no handler, so that cell never reacts.
            switch (buttonNum)
            {
                case 1:
                    SelectedButton.Pressed += Button1Pressed;
                    break;
                case 2:
                    SelectedButton.Pressed += Button2Pressed;
                    break;
                case 3:
                    SelectedButton.Pressed += Button3Pressed;
                    break;
                case 4:
                    SelectedButton.Pressed += Button4Pressed;
                    break;
            }

            var SelectedButtonBounds = new Rectangle(startX, startY, buttonWidth, buttonHeight);
            AbsoluteLayout.SetLayoutBounds(SelectedButton, SelectedButtonBounds);
            AbsoluteLayoutView.Children.Add(SelectedButton);

            #endregion

            // The card is returned, not SelectedButton, so button1 to button4 refer to the visible
            // cards.
            return CardButton;
        }

        #endregion

        /// <summary>
        /// Each handler pairs its card with its text so ButtonPressed compares the right string
        /// against CorrectAnswer.
        /// </summary>
        private void Button1Pressed(object sender, EventArgs e)
        {
            ButtonPressed(button1, Button1Text);
        }
        private void Button2Pressed(object sender, EventArgs e)
        {
            ButtonPressed(button2, Button2Text);
        }
        private void Button3Pressed(object sender, EventArgs e)
        {
            ButtonPressed(button3, Button3Text);
        }
        private void Button4Pressed(object sender, EventArgs e)
        {
            ButtonPressed(button4, Button4Text);
        }
        private void ButtonPressed(Button button, string text)
        {
            // The card's IsEnabled is cleared by GreyOutButton, so a wrong cell cannot be counted
            // twice and nothing reacts after the right answer.
            if (Answered || !button.IsEnabled)
                return;
            // Plain string comparison; if no text equals CorrectAnswer, every press counts as
            // wrong.
            if (text == CorrectAnswer)
            {
                Answered = true;
                if (button1 != button)
                {
                    GreyOutButton(button1, 0.15, false);
                }
                if (button2 != button)
                {
                    GreyOutButton(button2, 0.15, false);
                }
                if (button3 != button)
                {
                    GreyOutButton(button3, 0.15, false);
                }
                if (button4 != button)
                {
                    GreyOutButton(button4, 0.15, false);
                }
                // Deferred to the main thread, so the greying above is applied before a command
                // runs.
                Device.BeginInvokeOnMainThread(() =>
                {
                    if (AnsweredIncorrectly)
                    {
                        Execute(DoneWrongCommand);
                    }
                    else
                    {
                        Execute(DoneCorrectCommand);
                    }
                });
            }
            else
            {
                // A wrong pick only dims the pressed card; the others stay usable.
                GreyOutButton(button, 0.3, true);
            }
        }
        /// <summary>
        /// Opacity 0.15 dims the other cards after a correct pick, 0.3 marks a wrong one; only the
        /// wrong case vibrates and records the mistake.
        /// </summary>
        private void GreyOutButton(Button button, double opacity, bool setWrong)
        {
            button.Opacity = opacity;
            button.IsEnabled = false;
            if (setWrong)
            {
                App.Vibration.Vibrate();
                AnsweredIncorrectly = true;
            }
        }

        /// <summary>
        /// Runs the command with a null parameter, and only if it exists and CanExecute allows it.
        /// </summary>
        static public void Execute(ICommand command)
        {
            if (command == null)
                return;
            if (command.CanExecute(null))
                command.Execute(null);
        }
	}
}
