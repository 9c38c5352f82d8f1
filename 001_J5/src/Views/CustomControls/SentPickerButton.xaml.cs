/*
 * Renders a tappable word as stacked layers in an absolute layout and changes its look with short
 * fades. Bindable-property callbacks copy text, font size and font name into plain properties.
 * Changes to text, width or font name queue Draw on the main thread, which rebuilds the layers
 * from the size last stored by OnSizeAllocated. For a non-auxiliary word Draw puts three buttons
 * (base, red, green) under two furigana labels. TurnRed, TurnGreen and TurnGrey then cross-fade
 * these layers, and a click on any of the buttons raises Hit.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;

using Xamarin.Forms;
using Xamarin.Essentials;

namespace J5.Views.CustomControls
{
    [DesignTimeVisible(true)]
    public partial class SentPickerButton : ContentView
    {
        /// <summary>
        /// Last positive size from OnSizeAllocated; Draw sizes every layer from these rather than
        /// from Width and Height.
        /// </summary>
        double width;
        double height;

        /// <summary>
        /// Overlay buttons that Draw creates hidden and the Turn methods fade; they stay null until
        /// Draw has run for a non-auxiliary word.
        /// </summary>
        Button redBackground;
        Button greenBackground;

        /// <summary>
        /// Two labels with the same text and bounds that differ only in furigana colour. The grey
        /// one starts opaque and the white one transparent, so fading one against the other changes
        /// the reading colour.
        /// </summary>
        FuriganaLabel furiganaLabelGrey;
        FuriganaLabel furiganaLabelWhite;


        public static readonly BindableProperty JTextProperty =
            BindableProperty.Create("JText", typeof(string), typeof(SentPickerButton), "", BindingMode.TwoWay,
                                    propertyChanged: JTextPropertyChanged);
        public string JText { get; set; }
        /// <summary>
        /// Bindings set the value through JTextProperty, and this callback copies it into the plain
        /// JText that Draw reads. FontSize and FontName below follow the same pattern.
        /// </summary>
        static void JTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var pb = (SentPickerButton)bindable;
            pb.JText = (string)newValue;
        }

        public static readonly BindableProperty FontSizeProperty =
        BindableProperty.Create("FontSize", typeof(float), typeof(SentPickerButton), 20f, BindingMode.TwoWay,
                                propertyChanged: FontSizePropertyChanged);
        public float FontSize { get; set; }
        static void FontSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var pb = (SentPickerButton)bindable;
            pb.FontSize = (float)newValue;
        }

        public static readonly BindableProperty FontNameProperty =
            BindableProperty.Create("FontName", typeof(string), typeof(SentPickerButton), "", BindingMode.TwoWay,
                                    propertyChanged: FontNamePropertyChanged);
        public string FontName { get; set; }
        static void FontNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var pb = (SentPickerButton)bindable;
            pb.FontName = (string)newValue;
        }

        /// <summary>
        /// Set in the constructor; an auxiliary word gets no background buttons and grey text.
        /// </summary>
        public bool IsAuxWord = false;

        /// <summary>
        /// Records only which Turn method ran last; nothing in this class reads it.
        /// </summary>
        public bool IsGreen = false;

        public event EventHandler<EventArgs> Hit;

        public SentPickerButton(bool auxWord)
        {
            InitializeComponent();
            IsAuxWord = auxWord;
        }

        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // FontSize is not in this list, so changing it alone leaves the current drawing until
            // one of these three changes again.
            if (propertyName == "JText"
                || propertyName == "Width"
                || propertyName == "FontName"
                )
            {
                // Width is -1 before layout, so drawing waits until the view has been measured and
                // a font name is present.
                if (JText != null && Width > -1 && !String.IsNullOrEmpty(FontName))
                {
                    // Posting means Draw runs after this handler returns, and each qualifying
                    // change queues its own full redraw.
                    Device.BeginInvokeOnMainThread(() =>
                   {
                       Draw();
                   });
                }
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // A zero or negative size from a layout pass is ignored, so the previous good size is
            // kept for drawing.
            if (width <= 0 || height <= 0)
                return;

            this.width = width;
            this.height = height;
        }

        void Draw()
        {
            // Both layouts are emptied so each redraw replaces the old layers instead of stacking
            // more. The Turn methods then act on the newly created views.
            LabelAbsoluteLayoutView.Children.Clear();
            OverlineAbsoluteLayoutView.Children.Clear();

            try
            {
                Color topFontColor = Color.White;
                // Children added later sit on top, so the buttons lie under the labels added
                // below. Only the base button starts visible.
                if (!IsAuxWord)
                {
                    DrawBoxView(Theme.ButtonBackgroundColor, true);
                    redBackground = DrawBoxView(Theme.FlatRed, false);
                    greenBackground = DrawBoxView(Theme.AffirmativeButtonColor, false);
                }
                else
                {
                    topFontColor = Color.FromRgb(0.5019607843137255, 0.5019607843137255, 0.5019607843137255);
                }

                // Example: FontSize 20 gives maxFont 28 and lineHeight 42 on non-iOS, or 20 and 30
                // on iOS. The label receives maxFont cast to int.
                var maxFont = App.IsIOS ? FontSize : FontSize * 1.4;
                    
                var yPad = App.IsIOS ? 4 : 2;
                var lineHeight = maxFont * 1.5;

                //Bottom Text Grey
                furiganaLabelGrey = DrawFuriganaLabel(JText, 0, yPad, width, lineHeight, (int)maxFont, topFontColor, Color.DarkGray, 1);

                //Bottom Text White
                furiganaLabelWhite = DrawFuriganaLabel(JText, 0, yPad, width, lineHeight, (int)maxFont, topFontColor, Color.White, 0);
            }
            catch (Exception ex)
            {
                // Any error while building layers is only written to the console, and the layers
                // added before it remain.
                Console.WriteLine(ex);
            }
        }

        /// <summary>
        /// Each fade is posted separately, and all three run together over 200 ms: the red
        /// background fades in, the grey-furigana label fades out and the white-furigana label
        /// fades in.
        /// </summary>
        public void TurnRed()
        {
            IsGreen = false;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                   {
                       await redBackground.FadeTo(1, 200);
                   });
            Device.BeginInvokeOnMainThread(async () =>
            {
                await furiganaLabelGrey.FadeTo(0, 200);
            });
            Device.BeginInvokeOnMainThread(async () =>
            {
                await furiganaLabelWhite.FadeTo(1, 200);
            });

        }
        /// <summary>
        /// Works like TurnRed but with the green layer; the red layer's opacity is left as it was.
        /// </summary>
        public void TurnGreen()
        {
            IsGreen = true;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                   {
                       await greenBackground.FadeTo(1, 200);
                   });
            Device.BeginInvokeOnMainThread(async () =>
            {
                await furiganaLabelGrey.FadeTo(0, 200);
            });
            Device.BeginInvokeOnMainThread(async () =>
            {
                await furiganaLabelWhite.FadeTo(1, 200);
            });
        }

        /// <summary>
        /// Fades the red layer out and swaps the labels back to the grey-furigana one; the green
        /// layer is not touched here.
        /// </summary>
        public void TurnGrey()
        {
            IsGreen = false;
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                   {
                       await redBackground.FadeTo(0, 200);
                   });
            Device.BeginInvokeOnMainThread(async () =>
            {
                await furiganaLabelGrey.FadeTo(1, 200);
            });
            Device.BeginInvokeOnMainThread(async () =>
            {
                await furiganaLabelWhite.FadeTo(0, 200);
            });
        }

        /// <summary>
        /// Each layer is a full-size Button, so whichever one is on top takes the tap and forwards
        /// it to ButtonHit. The corner radius is a tenth of the stored height cast to int; for
        /// example, a height of 50 gives 5.
        /// </summary>
        Button DrawBoxView(Color backgroundColor, bool isVisible)
        {
            var buttonView = new Button();
            buttonView.Margin = 0;
            buttonView.Padding = 0;
            buttonView.BackgroundColor = IsAuxWord ? Color.Transparent : backgroundColor;
            buttonView.CornerRadius = (int)(height * 0.1);
            buttonView.Opacity = isVisible ? 1 : 0;
            buttonView.Clicked += (sender, args) =>
            {
                ButtonHit();
            };
            var layoutRect = new Rectangle(0, 0, width, height);
            AbsoluteLayout.SetLayoutBounds(buttonView, layoutRect);
            LabelAbsoluteLayoutView.Children.Add(buttonView);

            return buttonView;
        }

        /// <summary>
        /// Furigana takes 25 percent of the line height at 40 percent of the kanji font size.
        /// InputTransparent lets taps pass through to the buttons below.
        /// </summary>
        FuriganaLabel DrawFuriganaLabel(string data, double x, double y, double width, double height, int maxFontSize,
                    Color kanjiColor, Color furiganaColor, double opacity)
        {
            var label = new FuriganaLabel();
            label.Margin = 0;
            label.Padding = 0;

            label.LabelText = data + "[]";
            label.HardcodedFontSize = maxFontSize;
            label.KanjiFontName = FontName;
            label.FuriganaHeightPercent = 25;
            label.FuriganaFontSizePercent = 40;
            label.KanjiColor = kanjiColor;
            label.FuriganaColor = furiganaColor;
            label.Opacity = opacity;
            label.BackgroundColor = Color.Transparent;
            label.InputTransparent = true;

            var layoutRect = new Rectangle(x, y, width, height);

            AbsoluteLayout.SetLayoutBounds(label, layoutRect);
            LabelAbsoluteLayoutView.Children.Add(label);

            return label;
        }

        void ButtonHit()
        {
            // If no handler is attached, the null-conditional call does nothing.
            Hit?.Invoke(this, new EventArgs());
        }


    }
}
