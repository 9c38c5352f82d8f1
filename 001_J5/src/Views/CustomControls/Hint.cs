/*
 * Draws a modal hint card into HintAbsoluteLayoutView from a line-based markup string held in
 * Data1. OnSizeAllocated stores the last positive size, and OnPropertyChanged queues Draw on the
 * main thread once Width, Height or IsVisible allow it. Draw clears the layout, sizes and centres
 * the card, then adds a full-size blurred image and the white card before ParseData splits Data1.
 * When the first line is "g1", the title, example band, play button, example rows, description and
 * OK button are drawn in that order, each step leaving Y coordinates in fields for the next step
 * to read. The OK button clears the layout and runs DoneCommand; the play button either plays the
 * collected example text or runs PlayCommand.
 */
using J5.Helpers;
using J5.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{ 
    [System.ComponentModel.DesignTimeVisible(true)]
    public partial class Hint : ContentView
    {
        /// <summary>
        /// Each change callback copies the new bindable value into the matching plain CLR property
        /// below, which is what Draw reads. Assigning those CLR properties directly does not call
        /// SetValue, so the bindable value is left as it was.
        /// </summary>
        public static readonly BindableProperty ShowBlurredBackgroundProperty = BindableProperty.Create("ShowBlurredBackground", typeof(bool), typeof(Hint), true, BindingMode.TwoWay, propertyChanged: ShowBlurredBackgroundPropertyChanged);
        public static readonly BindableProperty ShowPlayButtonProperty = BindableProperty.Create("ShowPlayButton", typeof(bool), typeof(Hint), false, BindingMode.TwoWay, propertyChanged: ShowPlayButtonPropertyChanged);
        public static readonly BindableProperty TitleTextProperty = BindableProperty.Create("TitleText", typeof(string), typeof(Hint), "", BindingMode.TwoWay, propertyChanged: TitleTextPropertyChanged);
        public static readonly BindableProperty Data1Property = BindableProperty.Create("Data1", typeof(string), typeof(Hint), "", BindingMode.TwoWay, propertyChanged: Data1PropertyChanged);
        public static readonly BindableProperty LessonIdProperty = BindableProperty.Create("LessonId", typeof(int), typeof(Hint), -1, BindingMode.TwoWay, propertyChanged: LessonIdPropertyChanged); 
        /// <summary>
        /// These two have no change callback; their current values are read through GetValue only
        /// when a button fires.
        /// </summary>
        public static readonly BindableProperty DoneCommandProperty = BindableProperty.Create("DoneCommand", typeof(ICommand), typeof(Hint), null, BindingMode.OneWay);
        public static readonly BindableProperty PlayCommandProperty = BindableProperty.Create("PlayCommand", typeof(ICommand), typeof(Hint), null, BindingMode.OneWay);
        private static void ShowBlurredBackgroundPropertyChanged(BindableObject bindable, object oldValue, object newValue) => ((Hint)bindable).ShowBlurredBackground = (bool)newValue;
        private static void ShowPlayButtonPropertyChanged(BindableObject bindable, object oldValue, object newValue) => ((Hint)bindable).ShowPlayButton = (bool)newValue;
        private static void TitleTextPropertyChanged(BindableObject bindable, object oldValue, object newValue) => ((Hint)bindable).TitleText = (string)newValue;
        private static void Data1PropertyChanged(BindableObject bindable, object oldValue, object newValue) => ((Hint)bindable).Data1 = (string)newValue;
        private static void LessonIdPropertyChanged(BindableObject bindable, object oldValue, object newValue) => ((Hint)bindable).LessonId = (int)newValue;
        public ICommand DoneCommand { 
            get => (ICommand)GetValue(DoneCommandProperty);
            set => SetValue(DoneCommandProperty, value);
        }
        public ICommand PlayCommand {
            get => (ICommand)GetValue(PlayCommandProperty);
            set => SetValue(PlayCommandProperty, value);
        }
        /// <summary>
        /// Draw reads these when it runs, so a change made after a draw shows only on the next
        /// Draw.
        /// </summary>
        public bool ShowPlayButton { get; set; }
        public bool ShowBlurredBackground { get; set; } = true;
        public string TitleText { get; set; }
        public string Data1 { get; set; }
        public int LessonId { get; set; }
        /// <summary>
        /// Fractions of the control's stored width and height that the card may take up before the
        /// absolute caps in CalcWidthOfBackground and CalcHeightOfBackground apply.
        /// </summary>
        private double MAX_WIDTH_PERCENT = .9;
        private double MAX_HEIGHT_PERCENT = .85;

        /// <summary>
        /// With 0.5, half of the vertical space left over goes above the card, which centres it
        /// vertically.
        /// </summary>
        private double PERCENT_Y_ABOVE_BACKGROUND = 0.5;

        private double BACKGROUND_CORNER_RADIUS = 12;
        /// <summary>
        /// Fixed heights in layout units; the example band's top and the title label's height are
        /// both derived from TITLE_BACKGROUND_HEIGHT minus the corner radius.
        /// </summary>
        private double TITLE_BACKGROUND_HEIGHT = 55;
        private double OK_Button_Height = 55;
        private double Play_Button_Width = 60;

        private double PERCENT_OF_WIDTH_FOR_EXAMPLE_USABLE_WIDTH = .92;
        /// <summary>
        /// Collects the text of every example row whose font marker is "ky"; DrawExamples resets it
        /// on each draw, and PlayButtonHit reads it.
        /// </summary>
        private string BuiltAudioString = "";
        /// <summary>
        /// Last positive size passed to OnSizeAllocated; every layout calculation uses these fields
        /// rather than Width and Height.
        /// </summary>
        double width;
        double height;
        double widthOfBackground;
        double heightOfBackground;
        double startXOfBackground;
        double startYOfBackground;
        double cornerRadius;

        /// <summary>
        /// Written by one drawing step and read by a later one: DrawTitle sets exampleTopY,
        /// DrawExampleBackground sets exampleBackgroundBotY, and DrawPlayButton sets exampleBotY
        /// and descriptionTopY for DrawExamples and DrawDescription.
        /// </summary>
        double exampleBackgroundBotY;
        double exampleTopY;
        double exampleBotY;
        double descriptionTopY;
        double descriptionBotY;
        /// <summary>
        /// Returns the smaller of the stored width and height, or height when the two are equal.
        /// </summary>
        double smallerDimension
        {
            get
            {
                if (width < height)
                    return width;
                return height;
            }
        }

        public Hint()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Xamarin.Forms reports Width and Height as -1 until layout, so a Draw is queued only
        /// after both have real values and the view is visible. A width change and a height change
        /// each queue a Draw, and because each Draw first clears the layout, repeated draws replace
        /// the card instead of stacking copies.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            //We need to know when the Width and Height are available.
            if (propertyName == "Width" || propertyName == "Height" || propertyName == "IsVisible")
            {

                if (this.Height > -1 && this.Width > -1 && IsVisible)
                {
                    Device.BeginInvokeOnMainThread(  () =>
                    {
                        Draw();
                    });
                }

            }
        }
        /// <summary>
        /// Clearing the children removes the whole card before DoneCommand runs, so the hint
        /// disappears even when the command is null or cannot execute.
        /// </summary>
        private void OkButtonHit()
        {
            HintAbsoluteLayoutView.Children.Clear();
            Execute(DoneCommand);
        }
        /// <summary>
        /// When App.OldData is set, the collected text is passed through
        /// FuriganaHelper.KanjiFromFuriganaString, falls back to the raw text if that gives null or
        /// empty, and goes straight to App.AudioPlayer; PlayCommand is not run in that case.
        /// </summary>
        private void PlayButtonHit()
        {
            if (App.OldData)
            {
                var text = FuriganaHelper.KanjiFromFuriganaString(BuiltAudioString);
                if (string.IsNullOrEmpty(text)) text = BuiltAudioString;
                App.AudioPlayer.Play(text);
                return;
            }
            Execute(PlayCommand);
        }

        /// <summary>
        /// Only positive sizes are stored, so a zero size from a collapsed layout pass keeps the
        /// previous dimensions for the next Draw. Storing the size does not trigger a draw by
        /// itself.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            //We don't want weird Vstack sizes to trigger a redraw. Could  cause problems.
            if (width > 0 && height > 0)
            {
                this.width = width;
                this.height = height;
            }

        }
        /// <summary>
        /// The order matters: width and height must be calculated before the start positions that
        /// depend on them. Children added later are drawn on top, so the blurred image goes first,
        /// the card second, and ParseData puts the content over both.
        /// </summary>
        private void Draw()
        {
            HintAbsoluteLayoutView.Children.Clear();
            cornerRadius = BACKGROUND_CORNER_RADIUS;
            CalcWidthOfBackground();
            CalcHeightOfBackground();
            CalcStartXOfBackground();
            CalcStartYOfBackground();
            DrawBlurredBackground();
            DrawBackground();
            ParseData();
        }
        /// <summary>
        /// The blurred image spans the whole stored size from the origin and sits behind the card.
        /// </summary>
        private void DrawBlurredBackground()
        {
             
            var blurred = new BlurredImage();  
            var rect = new Rectangle(0, 0, width,height);
            AbsoluteLayout.SetLayoutBounds(blurred, rect);
            HintAbsoluteLayoutView.Children.Add(blurred);
              
        }
        /// <summary>
        /// A null command is skipped. Otherwise the command runs only if CanExecute(null) allows
        /// it, and it is given a null parameter.
        /// </summary>
        public static void Execute(ICommand command)
        {
            if (command == null)
                return;
            if (command.CanExecute(null))
                command.Execute(null);
        }
        /// <summary>
        /// The title band is as wide as the card and rounded like it, while the label uses only the
        /// band height minus the corner radius (55 - 12 = 43), so the text stays above the part
        /// that the example band later covers. Font size is fitted to 90% of the card width and 90%
        /// of that 43, using the raw TitleText, while the displayed text shows '#' as an
        /// apostrophe.
        /// </summary>
        private void DrawTitle()
        {
            var box = new BoxView();
            box.BackgroundColor = Color.FromRgb(51,151,219);
            box.CornerRadius = cornerRadius;
            var rect = new Rectangle(startXOfBackground, startYOfBackground, widthOfBackground, TITLE_BACKGROUND_HEIGHT);
            AbsoluteLayout.SetLayoutBounds(box, rect);
            HintAbsoluteLayoutView.Children.Add(box);

            var effectiveHeight = TITLE_BACKGROUND_HEIGHT - cornerRadius;

            var label = new Label();
            label.Text = string.IsNullOrEmpty(TitleText) ? "" : TitleText.Replace("#", "'");
            label.TextColor = Color.White;
            label.FontSize = App.MaxFontSize.MaxFontSizeForSize(widthOfBackground*.9, effectiveHeight *.9, Fonts.FontName(FontType.EnglishFont), TitleText);
            label.HorizontalTextAlignment = TextAlignment.Center;
            label.VerticalTextAlignment = TextAlignment.Center;
                rect = new Rectangle(startXOfBackground, startYOfBackground, widthOfBackground, effectiveHeight);
            AbsoluteLayout.SetLayoutBounds(label, rect);
            HintAbsoluteLayoutView.Children.Add(label);
            exampleTopY = startYOfBackground + TITLE_BACKGROUND_HEIGHT;
        }
        /// <summary>
        /// The band starts at the title's top + 55 - 12, so it covers the title's lower rounded
        /// corners. Its height is a fraction of the card height: a card 600 high at 0.4 gives a
        /// 240-high band whose bottom is startY + 283.
        /// </summary>
        private void DrawExampleBackground(double heightPercentage)
        {
            var height = heightOfBackground * heightPercentage;
            exampleBackgroundBotY = startYOfBackground + TITLE_BACKGROUND_HEIGHT - cornerRadius + height;
            var box = new BoxView();
            box.BackgroundColor = Color.FromRgb(222, 222, 222);
            var rect = new Rectangle(startXOfBackground, exampleBackgroundBotY - height, widthOfBackground, height);
            AbsoluteLayout.SetLayoutBounds(box, rect);
            HintAbsoluteLayoutView.Children.Add(box);
        }
        /// <summary>
        /// The play button is centred on the card's midline with its centre on the band's bottom
        /// edge, behind a white circle 1.25 times wider. With width 60, the circle is 75 and
        /// distDiff is 7.5, so examples stop 37.5 above the band bottom and the description may
        /// start 37.5 below it. Without the button, examples run to the band bottom and the
        /// description starts 10 below it.
        /// </summary>
        private void DrawPlayButton()
        {
            if (ShowPlayButton)
            {
                var outerCircleDiameter = Play_Button_Width * 1.25;
                var distDiff = (outerCircleDiameter - Play_Button_Width) / 2;

                var midPointX = startXOfBackground + widthOfBackground / 2;
                var playButtonStartX = midPointX - Play_Button_Width / 2;
                var playButtonStartY = exampleBackgroundBotY - Play_Button_Width / 2;
                var outerCircleStartY = playButtonStartY - distDiff;

                var box = new BoxView();
                box.BackgroundColor = Color.White;
                box.CornerRadius = outerCircleDiameter / 2;
                var rect = new Rectangle(playButtonStartX - distDiff, outerCircleStartY, outerCircleDiameter, outerCircleDiameter);
                AbsoluteLayout.SetLayoutBounds(box, rect);
                HintAbsoluteLayoutView.Children.Add(box);

                var playButton = new PlayButton();
                rect = new Rectangle(playButtonStartX, playButtonStartY, Play_Button_Width, Play_Button_Width);
                AbsoluteLayout.SetLayoutBounds(playButton, rect);
                HintAbsoluteLayoutView.Children.Add(playButton);
                // A new handler is attached on every Draw, but the earlier button goes away with
                // Children.Clear, so each click calls PlayButtonHit once.
                playButton.Clicked += (sender, args) => PlayButtonHit();

                exampleBotY = playButtonStartY - distDiff;
                descriptionTopY = outerCircleStartY + outerCircleDiameter;
            }
            else
            {
                exampleBotY = exampleBackgroundBotY;
                descriptionTopY = exampleBackgroundBotY + 10;
            }
        }
        private void DrawBackground()
        {
            var box = new BoxView();
            box.BackgroundColor = Color.White;
            box.CornerRadius = cornerRadius;
            var rect = new Rectangle(startXOfBackground, startYOfBackground, widthOfBackground, heightOfBackground);
            AbsoluteLayout.SetLayoutBounds(box, rect);
            HintAbsoluteLayoutView.Children.Add(box);
        }



        /// <summary>
        /// Width is the smaller of 500 and 90% of the control width: 400 gives 360, and 800 gives
        /// 720, which is capped to 500.
        /// </summary>
        private void CalcWidthOfBackground()
        {
            var startingWidth = width;
            var maxWidth = 500;
            var constrainedWidth = startingWidth * MAX_WIDTH_PERCENT;
            widthOfBackground = maxWidth <= constrainedWidth ? maxWidth : constrainedWidth;
        }
        /// <summary>
        /// Same rule as for width, with 85% and a cap of 5000: a control 700 high gives a card 595
        /// high.
        /// </summary>
        private void CalcHeightOfBackground()
        {
            var startingHeight = height;
            var maxHeight = 5000;
            var constrainedHeight = startingHeight * MAX_HEIGHT_PERCENT;
            heightOfBackground = maxHeight <= constrainedHeight ? maxHeight : constrainedHeight;
        }
        /// <summary>
        /// Centres the card horizontally, rounded to one decimal: width 800 with a 500-wide card
        /// starts at 150.
        /// </summary>
        private void CalcStartXOfBackground()
        {
            startXOfBackground = Math.Round((width - widthOfBackground) / 2, 1);
        }
        /// <summary>
        /// Height 700 with a 595-high card gives (105 * 0.5) = 52.5.
        /// </summary>
        private void CalcStartYOfBackground()
        {
            startYOfBackground = Math.Round((height - heightOfBackground) * PERCENT_Y_ABOVE_BACKGROUND, 1);
        }
        /// <summary>
        /// Data1 is rewritten in place, so a later Draw sees the converted text; running the
        /// replacements again leaves it as it is, because no lone '#' or "|n|" remains. Empty or
        /// null data draws nothing beyond the blurred image and the card.
        /// </summary>
        void ParseData()
        {
            if (string.IsNullOrEmpty(Data1)) return;
            Data1 = Data1.Replace("|n|", "\n")
                //The data uses # in place of an apostrophe, but #c and #d are markers that must stay.
                //Temporarily replace them with characters never used, then restore them.
                .Replace("#d", "ń")
                .Replace("#c", "ñ")
                .Replace("#", "'")
                .Replace("ñ", "#c")
                .Replace("ń", "#d");
            // From the first line that starts with "d.." or "D..", that line and every line after
            // it are joined into descLine with no separator, and an empty line becomes a
            // blank-paragraph break. Lines before it stay separate. For example,
            // "g1|n|ph..30|n|h20..x|n|d..A|n||n|B" gives ["g1", "ph..30", "h20..x", "d..A\n\nB"].
            var rawInput = Data1.Split('\n').ToList();
            var lines = new List<string>();
            var descMode = false;
            var descLine = "";
            rawInput.ForEach(o =>
            {
                if (o.StartsWith("d..") || o.StartsWith("D..") || o == "d.." || o == "D..")
                    descMode = true;
                if (descMode)
                {
                    if (o == "")
                        descLine += "\n\n";
                    else
                        descLine += o;

                }
                else
                    lines.Add(o);
            });
            // descLine is appended even when it is empty, so whenever lines[0] is "g1" the list
            // has at least two entries and DrawGramHintWithAudio can read lines[1]. Any other
            // first line draws nothing more.
            lines.Add(descLine);
            if (lines[0] == "g1")
                DrawGramHintWithAudio(lines);
        }
        /// <summary>
        /// A second line of the form "ph..N" sets the band to N percent of the card height
        /// ("ph..30" gives 0.3); a missing or non-numeric value keeps 0.4. Rows starting with h or
        /// H become examples, and the entry starting with d or D becomes the description. The OK
        /// button is drawn last so that its fade strips lie over the description.
        /// </summary>
        private void DrawGramHintWithAudio(List<string> lines)
        {
            var heightPercent = .4;
            if (lines[1].StartsWith("ph..")) //playbutton height percent
            {
                var numParse = lines[1].Replace("..", "Ñ").Split('Ñ')[1];
                if (int.TryParse(numParse, out int result))
                    heightPercent = result / 100.0;
            }
            DrawTitle();
            DrawExampleBackground(heightPercent);
            DrawPlayButton();
            DrawExamples(lines.Where(o => o.StartsWith("h") || o.StartsWith("H")).ToList());
            DrawDescription(lines.Where(o => o.StartsWith("d") || o.StartsWith("D")).ToList());
            DrawOkButton();
        }
        /// <summary>
        /// The button is 80% of the card width, centred, with its bottom 15 above the card's
        /// bottom. Above it, 20 strips 5 high (i = 0 to 95) end at the card bottom minus the corner
        /// radius. Their alpha builds from the running sum of the increments: 0, 0.1, 0.19, 0.28
        /// and so on up to 1.0 on the last strip. The loop uses only the first 20 of the 23
        /// increments.
        /// </summary>
        private void DrawOkButton()
        {
            var okWidthPercent = .8;
            var okWidth = widthOfBackground * okWidthPercent;
            var diff = widthOfBackground - okWidth;
            var okStartX = startXOfBackground + diff / 2;

            var botMargin = 15;
            var okStartY = startYOfBackground + heightOfBackground - OK_Button_Height - botMargin;
            var heightOfAlphaBackground = 100;
            var alphaStartY = startYOfBackground + heightOfBackground - heightOfAlphaBackground - cornerRadius;
            var currentAlpha = 0.0;
            var increments = new List<double>() {.1, .09, .09, .08, .08, .07, .07, .06, .06, .05, .05, .04, .04, .03, .03, .02, .02, .01, .01, 0, 0, 0, 0 };
            var count = 0;
            for (var i = 0; i < heightOfAlphaBackground; i += 5)
            {
                var box = new BoxView();
                box.BackgroundColor = new Color(1, 1, 1, currentAlpha);
                var rect = new Rectangle(startXOfBackground, alphaStartY + i, widthOfBackground, 5);
                AbsoluteLayout.SetLayoutBounds(box, rect);
                HintAbsoluteLayoutView.Children.Add(box);

                currentAlpha += increments[count];
                count++;
            }

            var okButton = new Button();
            okButton.Text = "OK";
            okButton.TextColor = Color.White;
            okButton.FontSize = OK_Button_Height * .7;
            okButton.BackgroundColor = Color.FromRgb(45, 204, 112);
            if (App.IsAndroid)
            {
                okButton.Padding = new Thickness(0);
                okButton.Margin = new Thickness(0);
            }
            okButton.Clicked += (sender, args) => OkButtonHit();
            var rect2 = new Rectangle(okStartX, okStartY, okWidth, OK_Button_Height);
            AbsoluteLayout.SetLayoutBounds(okButton, rect2);
            HintAbsoluteLayoutView.Children.Add(okButton);

            Task.Run(async () =>
            {
                await Task.Delay(1000).ConfigureAwait(false);
                Device.BeginInvokeOnMainThread(() =>
                {
                });
            });
        }
        /// <summary>
        /// Only the first description entry is used, and its text starts after the first "..". The
        /// label height is measured for the wrapped text at the inner width, so the ScrollView can
        /// scroll it inside the fixed rectangle. The rectangle runs from 15 below descriptionTopY
        /// to the card bottom minus the corner radius: with descriptionTopY 400, card bottom 647.5
        /// and radius 12, that is y 415 and height 220.5.
        /// </summary>
        private void DrawDescription(List<string> lines)
        {
            if (lines.Count <= 0) return;
            var horizontalMarginPercent = .06;
            var marginSpace = widthOfBackground * horizontalMarginPercent;
            // This local width hides the field of the same name: it is the card width less a 6%
            // margin on each side, so 500 gives 440.
            var width = widthOfBackground - marginSpace * 2;

            var preStr = lines[0];
            var originalString = preStr.Substring(preStr.IndexOf("..") + 2);

            var fontSize = originalString.Length > 200 ? 20 : 22;
            var label = new Label();
            string fontname = Fonts.FontName(FontType.EnglishFont);
            label.LineBreakMode = LineBreakMode.WordWrap;
            var height = App.MaxFontSize.HeightForStringWithWidth(originalString, fontname, fontSize, (float)width, 2);
            label.FormattedText
                = J5.Helpers.FormattedStringHelper.GetFormattedString(originalString, fontname, fontSize, Color.FromRgb(20, 20, 20));
            label.VerticalTextAlignment = TextAlignment.Start;
            label.HorizontalTextAlignment = TextAlignment.Start;
            label.HeightRequest = height;
            var sv = new ScrollView();
            sv.VerticalOptions = LayoutOptions.FillAndExpand;
            sv.VerticalScrollBarVisibility = ScrollBarVisibility.Never;
            sv.Content = label;
            var stack = new StackLayout();
            stack.Children.Add(sv);
            descriptionBotY = startYOfBackground + heightOfBackground;
            var distFromAbove = 15;
            var descriptionHeight = descriptionTopY + distFromAbove;
            var effectiveBackBot = startYOfBackground + heightOfBackground - cornerRadius;


            var rect = new Rectangle(startXOfBackground +marginSpace, descriptionHeight,
           width, effectiveBackBot- descriptionHeight);
            AbsoluteLayout.SetLayoutBounds(stack, rect);
            HintAbsoluteLayoutView.Children.Add(stack);
        }
        /// <summary>
        /// Example rows share the region from exampleTopY to exampleBotY, and each row's height is
        /// a percentage of that region. Unused percent is split evenly above and below the rows.
        /// Region 200 with rows h30 and h20 gives heightPerPercent 2 and an offset of (100 - 50) /
        /// 2 * 2 = 50, so the rows sit at top+50 (height 60) and top+110 (height 40). The halving
        /// is integer division, so an odd remainder rounds down.
        /// </summary>
        private void DrawExamples(List<string> lines)
        {
            BuiltAudioString = "";
            var height = exampleBotY - exampleTopY;
            var totalHeight = GetTotalHeight(lines);
            var heightPerPercent = height / 100;
            var startRemainder = (100 - totalHeight) / 2 * heightPerPercent;
            var startY = exampleTopY + startRemainder;
            lines.ForEach(o =>
            {
                // The digit after the first "split" gives the column count. The text before
                // "splitN.." is put in front of each column's text so that every column keeps the
                // row's height and parameters. The text after it is split on '|', or on "|||" when
                // that is present. Columns have equal width, each drawn at 90% of it, and only the
                // first column moves startY down. If the digit does not parse, the line is
                // skipped.
                if (o.Contains("split2"))
                {
                    if (Int32.TryParse(o.Substring(o.IndexOf("split") + 5, 1), out int result))
                    {
                        var preString = o.Substring(0, o.IndexOf($"split{result}.."));
                        var postString = o.Substring(o.IndexOf($"split{result}..") + 8);
                        var parts = postString.Split('|');
                        if (postString.Contains("|||"))
                        {
                            postString = postString.Replace("|||", "Ñ");
                            parts = postString.Split('Ñ');
                        }
                        var widthOfSubSection = this.widthOfBackground / (result * 1.0);
                        var secondStart = startXOfBackground + widthOfSubSection;
                        var secondStartY = startY;
                        startY = AddExampleRow(preString + parts[0], startXOfBackground, widthOfSubSection, secondStartY, heightPerPercent
                            , 90, true);
                        for (var i = 1; i < result; i++)
                        {
                            AddExampleRow(preString + parts[i], secondStart, widthOfSubSection, secondStartY, heightPerPercent
                                , 90, false);
                            secondStart += widthOfSubSection;
                        }
                        return;
                    }
                    return;
                }
                else if (o.Contains("conj"))
                {
                    var part1 = o.Substring(0, o.IndexOf("conj.."));
                    var preParse = o.Substring(o.IndexOf("conj..") + 4);
                    var parts = preParse.Split('|');
                    if (preParse.Contains("|||"))
                    {
                        preParse = preParse.Replace("|||", "Ñ");
                        parts = preParse.Split('Ñ');
                    }
                    var percent = 2;
                    var part1Width = this.widthOfBackground * (percent / 100.0);
                    var remainder = this.widthOfBackground - part1Width;
                    var part2Width = remainder * .6;
                    var part3Width = remainder * .4;
                    var part2Start = startXOfBackground + part1Width;
                    var part3Start = part2Start + part2Width;
                    var secondStartY = startY;
                    startY = AddExampleRow(part1 + parts[0], part2Start, part2Width, secondStartY, heightPerPercent
                        , 100, true);
                    AddExampleRow(part1 + parts[1], part3Start, part3Width, secondStartY, heightPerPercent
                        , 100, false);

                    return;
                }
                // Plain rows use 92% of the card width, centred: a card 500 wide gives an indent
                // of 20 and a row 460 wide.
                var percentIndent = (widthOfBackground - widthOfBackground * PERCENT_OF_WIDTH_FOR_EXAMPLE_USABLE_WIDTH) / 2;
                startY = AddExampleRow(o, startXOfBackground + percentIndent, widthOfBackground * PERCENT_OF_WIDTH_FOR_EXAMPLE_USABLE_WIDTH, 
                    startY, heightPerPercent);
            });

        }
        /// <summary>
        /// Sums every row's height percent; DrawExamples uses the total only to centre the rows
        /// vertically.
        /// </summary>
        private int GetTotalHeight(List<string> lines)
        {
            var returnHeight = 0;
            lines.ForEach(o =>
            {
                returnHeight += GetHeightFromExampleLine(o);
            });
            return returnHeight;
        }
        /// <summary>
        /// Reads the number between the first character and the first "..": "h30..text" gives 30. A
        /// non-numeric value makes int.Parse throw FormatException.
        /// </summary>
        private int GetHeightFromExampleLine(string line)
        {
            var heightPercentTerminater = line.IndexOf("..");
            return int.Parse(line.Substring(1, heightPercentTerminater - 1)); // height in percent 1-100
        }
        /// <summary>
        /// Finds the first "..X" for marker X and returns the text after the marker up to the next
        /// "..": "..fky.." gives "ky" and "..cblue.." gives "blue". Marker "i" returns the rest of
        /// the line. Any other marker must be followed by a later "..", and a missing marker
        /// returns an empty string.
        /// </summary>
        private string GetParamFromExampleLine(string paramMarker, string line)
        {
            if (!line.Contains(".." + paramMarker)
                || !line.Contains(".." + paramMarker))
                return "";
            var startIndex = line.IndexOf(".." + paramMarker) + 2 + paramMarker.Length;
            if (startIndex == -1)
                startIndex = line.IndexOf(".." + paramMarker.ToUpper()) + 2 + paramMarker.Length;

            //Not all params have extra data ie pitch accent "a"
            var nextDot = line.IndexOf("..", startIndex+1);


            if(paramMarker =="i")
                return line.Substring(startIndex);
            return line.Substring(startIndex, nextDot - startIndex);

        }
        /// <summary>
        /// An unknown name, including the empty string from a missing "c" parameter, falls back to
        /// defaultColor.
        /// </summary>
        private Color GetColorFromColorString(string color, Color defaultColor)
        {
            switch (color)
            {
                case "dgray":
                    return Color.FromRgb(40, 40, 40);
                case "black":
                    return Color.FromRgb(0, 0, 0);
                case "blue":
                    return Color.FromRgb(46, 108, 189);
                case "green":
                    return Color.FromRgb(109, 166, 70);
                case "gray":
                    return Color.Gray;
            }
            return defaultColor;
        }
        /// <summary>
        /// Returns the Y for the next row. When incrementStartY is false, it returns the row's own
        /// start instead, so extra columns placed on the same line do not move the caller down.
        /// </summary>
        private double AddExampleRow(string data, double startX, double useWidth, double startY, double heightPerPercent
            , int useWidthPercent = 100, bool incrementStartY = true)
        {
            var returnStartY = startY;
            // The row's text is the last "..'-separated field with leading '#' removed. Periods in
            // the text are written as '~' and restored here, because a ".." inside the text would
            // have been split apart.
            var dataArr = data.Replace("..", "ñ").Split('ñ');
            var height = GetHeightFromExampleLine(data) * heightPerPercent;
            var mainTextParam = dataArr[dataArr.Length - 1].TrimStart('#');

            //Optional Parameters
            var furiganaText = GetParamFromExampleLine("a", data);
            var colorText = GetParamFromExampleLine("c", data);
            var offsetText = GetParamFromExampleLine("v", data);
            var fontNameMarker = GetParamFromExampleLine("f", data);
            var justified = GetParamFromExampleLine("j", data);
            var image = GetParamFromExampleLine("i", data);

            var color = Color.FromRgb(120, 120, 120);
            mainTextParam = mainTextParam.Replace("~", ".");
            // Rows in the "ky" font add their text to the audio string with bracket characters
            // removed, followed by a fixed separator before the next row's text.
            if (fontNameMarker == "ky")
            {
                //Need to add to AudioPlay String
                BuiltAudioString += mainTextParam
                    .Replace("＜", "")
                    .Replace("＞", "")
                    .Replace("<", "")
                    .Replace(">", "")
                    .Replace("{", "")
                    .Replace("}", "")
                    .Replace("「", "")
                    .Replace("」", "")
                    .Replace("『", "")
                    .Replace("』", "");
                BuiltAudioString += "。。。　　　";
            }

            // Scales the width given by the caller: a split column 250 wide at 90 becomes 225,
            // with the left edge unchanged.
            useWidth = useWidth * ((useWidthPercent / 100.0));
            // Image rows take the rest of the line after "..i" as a file name, with a prefix added
            // on platforms other than iOS. They return early, so the "v" offset and font
            // parameters have no effect on them.
            if (!string.IsNullOrEmpty(image))
            {
                //example=d..h100..i90524
                var imageFileName = App.IsIOS ? image : "HintImages_" + image;
                var path = App.BundlePathHelper.GetHintImagePath(imageFileName);

                var img = new Image() { Source = path };

                var rect = new Rectangle(startX + 0, startY, useWidth, height);
                AbsoluteLayout.SetLayoutBounds(img, rect);
                HintAbsoluteLayoutView.Children.Add(img);
                startY += height;
                return incrementStartY ? startY : returnStartY;
            }
            else if (mainTextParam == "splitLine")
            {
                //Used for two lines of texts on left-right side

                var widthPercent = .95;
                var lineWidth = useWidth * widthPercent;
                var marginSide = (useWidth - lineWidth) / 2;
                var heightOfSplitLine = GetHeightFromExampleLine(data);

                var box = new BoxView();
                box.BackgroundColor = Color.DarkGray;
                var rect = new Rectangle(startX + marginSide, startY, lineWidth
                , heightOfSplitLine);
                AbsoluteLayout.SetLayoutBounds(box, rect);
                HintAbsoluteLayoutView.Children.Add(box);
                startY += heightOfSplitLine;
            }
            else
            { //Normal Text Label
                startY = returnStartY;
                if (offsetText != "")
                {
                    if (Int32.TryParse(offsetText, out int offset))
                    {
                        startY -= offset * heightPerPercent;
                    }
                }
                var fontName = GetFontNameFromFontMarker(fontNameMarker);
                var output = J5.Helpers.FormattedStringHelper.StringWithoutColorMarkers(mainTextParam);
                // Font size is fitted to the row's box using the text with its colour markers
                // removed; only the plain-label branch uses it.
                int fontSize = (int)App.MaxFontSize.MaxFontSizeForSize(useWidth, height, fontName, output);
                
                // A furigana parameter "a" gives a FuriganaLabel in the kanji font. Otherwise,
                // text containing '[' gives a FuriganaLabel whose furigana is transparent under
                // font "e". All other text becomes a CustomLabel with formatted text.
                if (furiganaText != "")
                {
                    var label = new FuriganaLabel();
                    label.LabelText = mainTextParam;
                    label.KanjiColor = GetColorFromColorString(colorText, color);
                    label.FuriganaColor = GetColorFromColorString(colorText, color);
                    label.KanjiFontName = App.KanjiFont;
                    var rect = new Rectangle(startX, startY, useWidth, height);
                    AbsoluteLayout.SetLayoutBounds(label, rect);
                    HintAbsoluteLayoutView.Children.Add(label);
                }
                else if (mainTextParam.Contains("["))
                {
                    var label = new FuriganaLabel();
                    label.LabelText = mainTextParam;
                    label.HorizontalTextAlignment = GetTextAlignmentFromJustificationParameter(justified);
                    label.KanjiFontName = fontNameMarker == "e" ? App.EnglishFont : App.KanjiFont;
                    label.KanjiColor = GetColorFromColorString(colorText, color);
                    label.FuriganaColor = (fontNameMarker == "e") ? Color.Transparent : GetColorFromColorString(colorText, color);
                    label.FuriganaFontSizePercent = -1;
                    label.FuriganaHeightPercent = 25;
                    var rect = new Rectangle(startX, startY, useWidth, height);
                    AbsoluteLayout.SetLayoutBounds(label, rect);
                    HintAbsoluteLayoutView.Children.Add(label);
                }
                else
                {
                    var label = new CustomLabel();
                    label.FormattedText = J5.Helpers.FormattedStringHelper.GetFormattedString(mainTextParam, fontName, fontSize, GetColorFromColorString(colorText, color));
                    label.VerticalTextAlignment = TextAlignment.Center;
                    label.HorizontalTextAlignment = GetTextAlignmentFromJustificationParameter(justified);
                    label.FontSize = height * .9;
                    label.FontFamily = fontName;
                    // Start-justified rows are indented by 3% of the row width, so a row 460 wide
                    // moves 13.8 to the right.
                    var indentSize = justified == "s" ? useWidth * .03 : 0;
                    var rect = new Rectangle(startX + indentSize, startY, useWidth, height);
                    AbsoluteLayout.SetLayoutBounds(label, rect);
                    HintAbsoluteLayoutView.Children.Add(label);
                }
            }

            if (!incrementStartY) return startY;
            return startY + height;
        }
        /// <summary>
        /// Only "s" gives start alignment; any other value, including empty, centres the text.
        /// </summary>
        private TextAlignment GetTextAlignmentFromJustificationParameter(string justified)
        {
            if (justified == "s")
                return TextAlignment.Start;
            return TextAlignment.Center;
        }
        /// <summary>
        /// A missing or unknown marker falls back to the English font, the same as "e".
        /// </summary>
        private string GetFontNameFromFontMarker(string marker)
        {
            switch (marker)
            {
                case "e":
                    return Fonts.FontName(FontType.EnglishFont);
                case "k":
                    return Fonts.FontName(FontType.KanaFont);
                case "ky":
                    return App.KanjiFont;
                default:
                    return Fonts.FontName(FontType.EnglishFont);
            }
        }
    }
}
