/*
 * Shows an instruction card over a blurred backdrop, made of a title label, an image and an OK
 * button placed absolutely inside InstructionImageAbsoluteLayoutView. OnSizeAllocated records the
 * view's last positive size. OnPropertyChanged posts Draw to the main thread when Width, Height or
 * IsVisible change and the view is visible with a usable size. Draw fixes the card's height from
 * set vertical spacing, then derives its width and origin, clears the layout and adds the children
 * back to front. The OK button fades in after a delay; tapping it clears the layout and runs
 * DoneCommand if it can execute.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Model;
using Xamarin.Forms;
 using Xamarin.Forms.Xaml;



namespace J5.Views.CustomControls
{
    [DesignTimeVisible (true)] 
    public partial class InstructionImageView : ContentView
    {
          /// <summary>
          /// On change, the new value is copied into the plain InstructionText property, which
          /// DrawTitle reads; the default is an empty string.
          /// </summary>
          public static readonly BindableProperty InstructionTextProperty =
            BindableProperty.Create("InstructionText", typeof(string), typeof(InstructionImageView), "", BindingMode.TwoWay, propertyChanged: InstructionTextPropertyChanged);

        public string InstructionText { get; set; }

        /// <summary>
        /// Same pattern as the text property; DrawImage reads ImageName to choose the image source.
        /// </summary>
        public static readonly BindableProperty ImageNameProperty =
            BindableProperty.Create("ImageName", typeof(string), typeof(InstructionImageView), "", BindingMode.TwoWay, propertyChanged: ImageNamePropertyChanged);

        public string ImageName { get; set; }

        static void InstructionTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((InstructionImageView)bindable).InstructionText = (string)newValue;
        }

        static void ImageNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((InstructionImageView)bindable).ImageName = (string)newValue;
        }

        /// <summary>
        /// Run through Execute when OK is tapped; with the null default nothing runs.
        /// </summary>
        public static readonly BindableProperty DoneCommandProperty =
            BindableProperty.Create("DoneCommand", typeof(ICommand), typeof(InstructionImageView), default(ICommand));

        public ICommand DoneCommand
        {
            get
            {
                return (ICommand)GetValue(DoneCommandProperty);
            }
            set
            {
                SetValue(DoneCommandProperty, value);
            }
        }

        /// <summary>
        /// width and height keep the last positive size from OnSizeAllocated; the fields after them
        /// hold card geometry set by Draw and read by the Draw helpers.
        /// </summary>
        double width;
        double height;
        double widthOfBackground;
        double heightOfBackground;
        double startXOfBackground;
        double startYOfBackground;
        double cornerRadius;

        double smallerDimension { get { return width < height ? width : height; } }

        /// <summary>
        /// Upper bound on the card's width as a fraction of the view width, applied in
        /// CalcWidthOfBackground.
        /// </summary>
        double MAX_WIDTH_PERCENT = 0.90;
        double MAX_HEIGHT_PERCENT = 0.85;
        /// <summary>
        /// Share of the leftover vertical space placed above the card, so the card sits slightly
        /// above centre.
        /// </summary>
        double PERCENT_Y_ABOVE_BACKGROUND = 0.38;



        double BACKGROUND_CORNER_RADIUS = 12;
        double TITLE_BACKGROUND_HEIGHT = 55;

        double Play_Button_Width = 60;

        double PERCENT_OF_WIDTH_FOR_EXAMPLE_USABLE_WIDTH = 0.92;


        string BuiltAudioString = "";

        public InstructionImageView()
        {
            InitializeComponent();


        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
           

           
            
            // The Height and Width checks skip the -1 values a view reports before its first
            // layout.
            if (propertyName == "Width" || propertyName == "Height" || propertyName == "IsVisible")
            {
                if (Height > -1 && Width > -1 && IsVisible)
                {
                    // Posting keeps the child changes on the UI thread and out of the current
                    // property-change call.
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        Draw();
                    });
                }
            }
        }


        //Ok button hit
        void OkButtonHit()
        {
            // Clearing the children removes the card before the command runs.
            InstructionImageAbsoluteLayoutView.Children.Clear();
            Execute(DoneCommand);
        }



        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Zero or negative sizes are ignored, so the last valid dimensions stay in use.
            if (width > 0 && height > 0)
            {
                this.width = width;
                this.height = height;



            }
        }

        void Draw()
        {




            // Worked layout: titleY = 13+200+5 = 218, btnY = 218+40+10 = 268, heightOfBackground =
            // 268+38+10 = 316.
            double heightOfImage = 200;
            double padding = 5;
            double titleHeight = 40;
            double paddingAfterTitle = 10;
            double btnHeight = 38;
            double paddingAfterButton = 10;

            double imageY = 13;
            double titleY = imageY + heightOfImage + padding;
            double btnY = titleY + titleHeight + paddingAfterTitle;


            heightOfBackground = btnY + btnHeight + paddingAfterButton;
            cornerRadius = BACKGROUND_CORNER_RADIUS;

            // Order matters: the start X needs widthOfBackground and the start Y needs
            // heightOfBackground.
            CalcWidthOfBackground();
            CalcStartXOfBackground();
            CalcStartYOfBackground();



            // Clearing first stops repeated draws from stacking duplicates; add order sets
            // z-order, with the blur at the bottom and the button on top.
            InstructionImageAbsoluteLayoutView.Children.Clear();
            DrawBlurredBackground();
            DrawBackground();
            DrawTitle(startYOfBackground + titleY, titleHeight);
            DrawImage(startYOfBackground + imageY, heightOfImage);
            DrawOkButton(startYOfBackground + btnY, btnHeight);
        }

        void DrawBackground()
        {

            BoxView backgroundView = new BoxView();
            backgroundView.BackgroundColor = Color.White;
            backgroundView.CornerRadius = (float)cornerRadius;

            Rectangle backgroundViewBounds = new Rectangle(startXOfBackground, startYOfBackground, widthOfBackground, heightOfBackground);
            AbsoluteLayout.SetLayoutBounds(backgroundView, backgroundViewBounds);

            InstructionImageAbsoluteLayoutView.Children.Add(backgroundView);


        }

        void DrawBlurredBackground()
        {
            BlurredImage blurredBackground = new BlurredImage();
            // The blur spans the whole view, behind the card.
            Rectangle blurredBackgroundBounds = new Rectangle(0, 0, width, height);
            AbsoluteLayout.SetLayoutBounds(blurredBackground, blurredBackgroundBounds);
            InstructionImageAbsoluteLayoutView.Children.Add(blurredBackground);
        }

        void DrawTitle(double startY, double height)
        {
            double labelPadding = 0.02;

            // The label takes 98% of the card width and is centred: a 500 card gives 490 wide,
            // offset 5.
            double labelWidth = widthOfBackground * (1.0 - labelPadding);
            double labelOffsetX = (widthOfBackground - labelWidth) / 2.0;
            double labelStartX = startXOfBackground + labelOffsetX;

            CustomLabel titleLabel = new CustomLabel();
            titleLabel.Text = InstructionText;
            titleLabel.TextColor = Color.Black;
            titleLabel.FontFamily = Fonts.FontName(FontType.EnglishFont);
            titleLabel.HorizontalTextAlignment = TextAlignment.Center;


            Rectangle titleLabelBounds = new Rectangle(labelStartX, startY, labelWidth, height);
            AbsoluteLayout.SetLayoutBounds(titleLabel, titleLabelBounds);

            InstructionImageAbsoluteLayoutView.Children.Add(titleLabel);

        }

        void DrawImage(double startY, double height)
        {

           

         
            double imageNaturalHeight = 520; // 520 is height of image
            double imageNaturalWidth = 649; // 649 is width of image

            // The 649x520 image is fitted to the row height unless that exceeds 80% of the card
            // width. For height 200, the required width is about 249.6; a 500 card allows 400, so
            // it stays. A 270 card allows 216, giving a height of about 173.1 and vertical padding
            // of about 13.5.
            double maxImageWidth = widthOfBackground * 0.80;

            double requiredWidth = (height * imageNaturalWidth) / imageNaturalHeight;

            double imageWidth = requiredWidth;

            double imageHeight = height;

            if (requiredWidth > maxImageWidth)
            {
                imageWidth = maxImageWidth;
                imageHeight = (maxImageWidth * imageNaturalHeight) / imageNaturalWidth;
            }

            double diffHeight = height - imageHeight;
            double padding = (diffHeight > 0 ) ? diffHeight / 2.0 : 0;
            double startPaddingX = (widthOfBackground - imageWidth) / 2.0;
            double startX = startXOfBackground + startPaddingX;




            Image instructionImageView; 

            // On iOS the source is a full path from the bundle helper; otherwise it is the name
            // with ".png" removed.
            if(App.IsIOS)
            {
                string instructionPath = App.BundlePathHelper.GetHintImagePath(ImageName);
                instructionImageView =
                    new Image()
                    {
                        Source = instructionPath
                    };
            }
            else
            {
                instructionImageView =
                    new Image()
                    {
                        Source = ImageName.Replace(".png","")
                    };
            }

            Rectangle imageViewBounds = new Rectangle(startX, startY+padding, imageWidth, imageHeight);
            AbsoluteLayout.SetLayoutBounds(instructionImageView, imageViewBounds);

            InstructionImageAbsoluteLayoutView.Children.Add(instructionImageView);


        }

        void DrawOkButton(double startY, double height)
        {
            double buttonWidthPercent = 0.80;
          
            // The button is 80% of the card width and centred; the font is 70% of its height, so
            // 38 gives 26.6.
            double buttonWidth = widthOfBackground * buttonWidthPercent;
            double startOffsetX = (widthOfBackground - buttonWidth) / 2.0;

            double startX = startXOfBackground + startOffsetX;

            int OkShowDialogInterval = 100;




            Button okButton = new Button();
            okButton.Text = "OK";
            okButton.TextColor = Color.White;
            okButton.FontSize = (height * 0.7);

            okButton.BackgroundColor = Color.FromRgb(45,204,112);

            // Starts disabled and invisible so it cannot be tapped as soon as the card appears.
            okButton.IsEnabled = false;
            okButton.Opacity = 0;

            if(App.IsAndroid)
            {
                okButton.Padding = 0.0;
            }

            okButton.Clicked += (sender, args) => OkButtonHit();


            Rectangle okButtonBounds = new Rectangle(startX, startY, buttonWidth, height);
            AbsoluteLayout.SetLayoutBounds(okButton, okButtonBounds);

            InstructionImageAbsoluteLayoutView.Children.Add(okButton);

        

            // Waits 100*30 = 3000 ms, then enables and shows the button on the main thread, since
            // the delay resumes off it.
            Task.Run(async () =>
            {
                await Task.Delay(OkShowDialogInterval * 30).ConfigureAwait(false);
                Device.BeginInvokeOnMainThread(() =>
                {
                    okButton.IsEnabled = true;
                    okButton.Opacity = 1;

                });
            });
        }

        /// <summary>
        /// A null command is ignored, and Execute runs only if CanExecute(null) returns true.
        /// </summary>
        public static void Execute(ICommand command)
        {
            if (command == null)
                return;

            if (command.CanExecute(null))
                command.Execute(null);
        }




        /// <summary>
        /// The card is 500 wide, capped at 90% of the view width: a 400 view gives 360, a 1000 view
        /// keeps 500.
        /// </summary>
        void CalcWidthOfBackground()
        {
            double startingX = width;
            int paddingStart = 500;
         
            double maxWidth = startingX * MAX_WIDTH_PERCENT;

            widthOfBackground = (paddingStart > maxWidth) ? maxWidth : paddingStart;
        }

        void CalcStartXOfBackground()
        {
            // Centred horizontally and rounded to one decimal: a 400 view with a 360 card gives
            // 20.0.
            startXOfBackground = System.Math.Round((width - widthOfBackground) / 2.0, 1);
        }

        void CalcStartYOfBackground()
        {
            // An 800 view with a 316 card gives 484*0.38 = 183.92, rounded to 183.9; it goes
            // negative if the view is shorter than the card.
            startYOfBackground = System.Math.Round((height - heightOfBackground) * PERCENT_Y_ABOVE_BACKGROUND, 1);
        }

     



    }
}
