/*
 * Draws Japanese text with optional furigana by building positioned labels inside absolute layouts
 * from the XAML part. Bindable properties receive values from bindings, and their change callbacks
 * copy each value into a CLR property. OnPropertyChanged watches a fixed set of property names and
 * schedules Draw on the main thread. Draw either fits plain text into the box or hands off to
 * ShowFuriganaLabel, which sizes the main row and walks the helper's segments left to right,
 * placing one small label per segment. Both paths rely on the width and height cached by
 * OnSizeAllocated.
 */
using System;
using System.ComponentModel;
using J5.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace J5.Views.CustomControls
{
    [DesignTimeVisible(true)]
    public partial class FuriganaLabel : ContentView
    {
        /// <summary>
        /// The change callback copies the new value into the plain auto property below, and Draw
        /// reads that property rather than GetValue; a null there is replaced by App.KanjiFont when
        /// Draw runs.
        /// </summary>
        public static readonly BindableProperty KanjiFontNameProperty =
            BindableProperty.Create(
                nameof(KanjiFontName),
                typeof(string),
                typeof(FuriganaLabel),
                "DFKyoKaSho-W4",
                BindingMode.OneWay, null,
                KanjiFontNamePropertyChanged);

        public string KanjiFontName { get; set; }
        private static void KanjiFontNamePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).KanjiFontName = (string)newValue;
        }

        /// <summary>
        /// Text may carry bracketed markup; any "[" in it sends Draw down the furigana path.
        /// </summary>
        public static readonly BindableProperty LabelTextProperty =
            BindableProperty.Create(
                nameof(LabelText),
                typeof(string),
                typeof(FuriganaLabel),
                "",
                BindingMode.OneWay, null,
                LabelTextPropertyChanged);

        public string LabelText { get; set; }
        private static void LabelTextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).LabelText = (string)newValue;
        }

        public static readonly BindableProperty KanjiColorProperty =
            BindableProperty.Create(
                nameof(KanjiColor),
                typeof(Color),
                typeof(FuriganaLabel),
                Color.DarkGray,
                BindingMode.OneWay, null,
                KanjiColorPropertyChanged);

        /// <summary>
        /// Unlike the auto properties in this class, this one reads and writes the bindable store,
        /// so the callback's assignment writes the same value back.
        /// </summary>
        public Color KanjiColor { get => (Color)GetValue(KanjiColorProperty); set => SetValue(KanjiColorProperty, value); }
        private static void KanjiColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).KanjiColor = (Color)newValue;
        }

        public static readonly BindableProperty FuriganaColorProperty =
            BindableProperty.Create(
                nameof(FuriganaColor),
                typeof(Color),
                typeof(FuriganaLabel),
                Color.DarkGray,
                BindingMode.OneWay, null,
                FuriganaColorPropertyChanged);

        public Color FuriganaColor { get => (Color)GetValue(FuriganaColorProperty); set => SetValue(FuriganaColorProperty, value); }
        private static void FuriganaColorPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).FuriganaColor = (Color)newValue;
        }

        /// <summary>
        /// Percent of the control's height kept free for the furigana row; the default 25 leaves
        /// 0.75 of the height for the main text when it does not already fit.
        /// </summary>
        public static readonly BindableProperty FuriganaHeightPercentProperty =
            BindableProperty.Create(
                nameof(FuriganaHeightPercent),
                typeof(int),
                typeof(FuriganaLabel),
                25,
                BindingMode.OneWay, null,
                FuriganaHeightPercentPropertyChanged);

        public int FuriganaHeightPercent { get => (int)GetValue(FuriganaHeightPercentProperty); set => SetValue(FuriganaHeightPercentProperty, value); }
        private static void FuriganaHeightPercentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).FuriganaHeightPercent = (int)newValue;
        }

        public static readonly BindableProperty IsFuriganaVisibleProperty =
            BindableProperty.Create(
                nameof(IsFuriganaVisible),
                typeof(bool),
                typeof(FuriganaLabel),
                true,
                BindingMode.OneWay, null,
                IsFuriganaVisiblePropertyChanged);

        public bool IsFuriganaVisible { get => (bool)GetValue(IsFuriganaVisibleProperty); set => SetValue(IsFuriganaVisibleProperty, value); }

        private static void IsFuriganaVisiblePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).IsFuriganaVisible = (bool)newValue;
        }

        /// <summary>
        /// Furigana size as a percent of the main font size; -1 makes ShowFuriganaLabel start with
        /// -1 as the furigana size.
        /// </summary>
        public static readonly BindableProperty FuriganaFontSizePercentProperty =
            BindableProperty.Create(
                nameof(FuriganaFontSizePercent),
                typeof(int),
                typeof(FuriganaLabel),
                30,
                BindingMode.OneWay, null,
                FuriganaFontSizePercentPropertyChanged);

        public int FuriganaFontSizePercent { get; set; }
        private static void FuriganaFontSizePercentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).FuriganaFontSizePercent = (int)newValue;
        }

        public static readonly BindableProperty HardcodedFontSizeProperty =
            BindableProperty.Create(
                nameof(HardcodedFontSize),
                typeof(int),
                typeof(FuriganaLabel),
                -1,
                BindingMode.OneWay, null,
                HardcodedFontSizePropertyChanged);

        public int HardcodedFontSize { get; set; }
        private static void HardcodedFontSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).HardcodedFontSize = (int)newValue;
        }
        public static readonly BindableProperty NonFuriganaFontSizeMaxPercentSizeProperty =
            BindableProperty.Create(
                nameof(NonFuriganaFontSizeMaxPercent),
                typeof(double),
                typeof(FuriganaLabel),
                0.9,
                BindingMode.OneWay, null,
                NonFuriganaFontSizeMaxPercentPropertyChanged);
        public double NonFuriganaFontSizeMaxPercent { get; set; }
        private static void NonFuriganaFontSizeMaxPercentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).NonFuriganaFontSizeMaxPercent = (double)newValue;
        }

        public static readonly BindableProperty HorizontalTextAlignmentProperty =
            BindableProperty.Create(
                nameof(HorizontalTextAlignment),
                typeof(TextAlignment),
                typeof(FuriganaLabel),
                TextAlignment.Center,
                BindingMode.OneWay, null,
                HorizontalTextAlignmentPropertyPropertyChanged);
        public TextAlignment HorizontalTextAlignment { get => (TextAlignment)GetValue(HorizontalTextAlignmentProperty); set => SetValue(HorizontalTextAlignmentProperty, value); }
        private static void HorizontalTextAlignmentPropertyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((FuriganaLabel)bindable).HorizontalTextAlignment = (TextAlignment)newValue;
        }

        /// <summary>
        /// Builds the XAML part that provides LabelAbsoluteLayoutView and
        /// OverlineAbsoluteLayoutView, which Draw clears and fills.
        /// </summary>
        public FuriganaLabel()
        {
            InitializeComponent();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            // Only these names trigger a redraw; "Width" fires once layout assigns a size, which
            // is what first draws text set before layout.
            if (propertyName == "AccentType" || propertyName == "LabelText" || propertyName == "KanjiColor" || propertyName == "FuriganaColor" ||
                    propertyName == "Width" || propertyName == "KanjiFontName" || propertyName == "IsFuriganaVisible")
            {
                // Width is -1 until the view has been laid out, so this skips drawing before any
                // size exists.
                if (!String.IsNullOrEmpty(LabelText) && this.Width > -1)
                {
                    // Posting the redraw to the main thread keeps child label changes on the UI
                    // thread even if a binding fires elsewhere.
                    Device.BeginInvokeOnMainThread(() =>
                        {
                            // Normalises angle brackets, corner brackets and parentheses to square
                            // brackets, the only markup the "[" check in Draw and the helpers see
                            // here. The assignment writes the plain auto property, so it does not
                            // raise OnPropertyChanged again.
                            LabelText = LabelText.Replace("<", "[").Replace(">", "]")
                                .Replace("「", "[").Replace("」", "]")
                                .Replace("(", "[").Replace(")", "]");
                            Draw();
                        });
                }
            }
        }

        private double width;
        private double height;
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Zero or negative sizes are ignored, so Draw keeps using the last positive size
            // allocated.
            if (width > 0 && height > 0)
            {
                this.width = width;
                this.height = height;
            }
        }

        private void Draw()
        {
            // KanjiFontName is a plain property that can be null if no binding set it, so the
            // app-wide font is used instead.
            if (KanjiFontName == null) KanjiFontName = App.KanjiFont;

            // Clearing both layouts first means each redraw replaces all earlier labels instead of
            // stacking new ones on top of them.
            LabelAbsoluteLayoutView.Children.Clear();
            OverlineAbsoluteLayoutView.Children.Clear();

            try
            {
                if (LabelText.IndexOf("[") > -1)
                {
                    ShowFuriganaLabel();
                }
                else
                {
                    // Plain text is fitted into 90% of the width and the full height, then drawn
                    // as one label covering the whole box.
                    var fontSize = App.MaxFontSize.MaxFontSizeForSize(width * 0.9, height,
                        KanjiFontName, LabelText);

                    DrawLabel(LabelText, 0, 0, width, height, fontSize, KanjiColor,
                        TextAlignment.Center, Color.Transparent);
                }
            }
            catch (Exception e)
            {
                // Any exception from measuring or drawing goes to App.Output instead of escaping
                // to the caller, which can leave the view empty after the clears above.
                App.Output(e);
            }
        }

        /// <summary>
        /// Estimates one character's advance from a font size. At 100 or more the size is returned
        /// unchanged; below that, (size - 100) is negative, so a slice of it is subtracted.
        /// Examples: 20 gives 20 - 80*0.008 = 19.36, 35 gives 35 - 65*0.013 = 34.155, and 25 (no
        /// band matches) gives 25 - 0.75 = 24.25; 0 also falls to the last line and gives -1.
        /// </summary>
        private float ScaledWidthForFontSize(float fontSize)
        {
            if (fontSize >= 100f) return fontSize;
            var extraAmount = fontSize - 100;
            if (fontSize > 0 && fontSize <= 10)
            {
                return fontSize + (extraAmount * 0.005f);
            }
            if (fontSize > 10 && fontSize <= 20)
            {
                return fontSize + (extraAmount * 0.008f);
            }
            if (fontSize >= 30 && fontSize < 40)
            {
                return fontSize + (extraAmount * 0.013f);
            }
            return fontSize + (extraAmount * 0.01f);
        }

        private void ShowFuriganaLabel()
        {
            // A text ending in "。" gets a full-width space prepended, and every "." is then
            // removed before measuring.
            var text = LabelText.EndsWith("。") ? $"　{LabelText}" : LabelText;
            text = text.Replace(".", "");

            var data = FuriganaHelper.GetFuriganaData(text, KanjiColor);
            var kanji = FuriganaHelper.KanjiFromFuriganaString(text);
            // If the helper finds no kanji text, the whole string with its brackets removed is
            // drawn as the main row.
            if (String.IsNullOrEmpty(kanji)) kanji = text.Replace("[", "").Replace("]", "");
            // Colour markers are stripped only for measuring; the unstripped kanji string is what
            // DrawLabel formats.
            var kanjiWithoutCodes = FormattedStringHelper.StringWithoutColorMarkers(kanji);

            var usableHeightPercent = (1 - (FuriganaHeightPercent / 100d));

            var heightCheckFontSize =
                App.MaxFontSize.MaxFontSizeForSize(
                    width,
                    height,
                    KanjiFontName,
                    kanjiWithoutCodes);
            // Tests whether the text, fitted to the full box, is shorter than the share of the
            // height left after reserving the furigana row. If it is, that size is kept; otherwise
            // the size is refitted into the reduced height, e.g. 0.75 * 80 = 60 for an
            // 80-unit-high control.
            var fitsOnLineWithNoFurigana = App.MaxFontSize.HeightForString(kanjiWithoutCodes, KanjiFontName, heightCheckFontSize) < height * usableHeightPercent;

            var kanjiFontSize = fitsOnLineWithNoFurigana
                ? heightCheckFontSize
                : App.MaxFontSize.MaxFontSizeForSize(
                    width,
                    height * usableHeightPercent,
                    KanjiFontName,
                    kanjiWithoutCodes);

            var widthOfChar = ScaledWidthForFontSize(kanjiFontSize);
            // For this font on Android the estimated character width is cut by 35%, e.g. 24
            // becomes 15.6.
            if (App.IsAndroid && KanjiFontName == "hiramarupro.otf#Hiragino Maru Gothic ProN")
            {
                widthOfChar -= widthOfChar * 0.35f;
            }

            var kanjiX = HorizontalTextAlignment == TextAlignment.Start ? width * 0.05 : 0;
            // Estimated width of the whole row, capped at the control width; with Start alignment
            // the row instead begins at a 5% indent.
            var kanaLabelWidth = Math.Min(widthOfChar * kanjiWithoutCodes.Length, width);
            // Starting x for the first segment; when centred with width 300, 5 characters and 24
            // per character, the row is 120 wide and starts at (300 - 120) / 2 = 90.
            var currentX = HorizontalTextAlignment == TextAlignment.Start ? kanjiX : (width - kanaLabelWidth) / 2f;

            var kanjiHeight = App.MaxFontSize.HeightForString(kanjiWithoutCodes, KanjiFontName, kanjiFontSize);

            var furiganaFontSize = FuriganaFontSizePercent == -1 ? -1 : kanjiFontSize * (FuriganaFontSizePercent / 100f);
            // The width of one full-width character at the furigana size serves as the height
            // reserved for the furigana row.
            var heightForFurigana = App.MaxFontSize.WidthForString("願", KanjiFontName, furiganaFontSize);
            // Centres the stacked block of main row plus furigana row vertically within the cached
            // height.
            var kanaY = (height - kanjiHeight - heightForFurigana) / 2f;

            // The font sizes are reduced only after all positions and heights above were measured
            // at the unreduced sizes.
            if (App.IsAndroid && KanjiFontName == "hiramarupro.otf#Hiragino Maru Gothic ProN")
            {
                kanjiFontSize -= kanjiFontSize * 0.35f;
                furiganaFontSize -= furiganaFontSize * 0.35f;
            }

            DrawLabel(kanji, kanjiX, kanaY, width, kanjiHeight, (int)kanjiFontSize, KanjiColor, TextAlignment.End,
                Color.Transparent);

            // The furigana row starts directly at the bottom edge of the main row's box.
            var furiganaY = kanaY + kanjiHeight;

            if (IsFuriganaVisible)
            {
                data.ForEach(o =>
                    {
                        // A segment with an empty Kj draws nothing and only moves currentX by K's
                        // length in character widths.
                        if (o.Kj == "")
                        {
                            currentX += widthOfChar * o.K.Length;
                            return;
                        }
                        var segmentWidth = widthOfChar * o.Kj.Length;
                        // Recomputed per segment from the current kanjiFontSize, so this replaces
                        // the value set before the loop, including its Android reduction.
                        furiganaFontSize = FuriganaFontSize(o.Kj.Length, kanjiFontSize, o.K.Length);
                        double furiganaOffsetX = 0;
                        if (HorizontalTextAlignment == TextAlignment.Start)
                        {
                            // Only with Start alignment is K centred within the segment; otherwise
                            // the label's centred horizontal alignment positions it inside the
                            // segment box.
                            furiganaOffsetX = (segmentWidth - (furiganaFontSize * o.K.Length)) / 2f;
                        }
                        DrawLabel(o.K, currentX + furiganaOffsetX, furiganaY, segmentWidth, heightForFurigana,
                            furiganaFontSize, FuriganaColor, TextAlignment.Center, Color.Transparent);
                        currentX += segmentWidth;
                    });
            }
        }

        private Color RandomColor()
        {
            // Next(0, 4) yields 0 to 3, each mapped to one of the four colours below.
            var colorDown = new Random().Next(0, 4);
            switch (colorDown)
            {
                case 0: return Color.Blue;
                case 1: return Color.Orange;
                case 2: return Color.Red;
                case 3: return Color.Green;
                default:
                    return Color.Transparent;
            }
        }

        /// <summary>
        /// Takes the smaller of 30% of the main size and a size based on the segment's width. For
        /// kanjiLength 1 at size 40: kanaLength 4 gives min(12, 40/4.2 = 9.52) = 9.52, kanaLength 3
        /// gives min(12, 11.43) = 11.43, and 2 or fewer gives 12.
        /// </summary>
        private float FuriganaFontSize(int kanjiLength, float kanjiFontSize, int kanaLength)
        {
            float hardcodedMaxSize = kanjiFontSize * 0.3f;
            float widthToFillSize = (kanjiLength * kanjiFontSize);
            float widthBasedMaxSize = kanaLength > 3 ? widthToFillSize / 4.2f :
                kanaLength == 3 ? widthToFillSize / 3.5f : widthToFillSize * .3f;
            return Math.Min(hardcodedMaxSize, widthBasedMaxSize);
        }
        /// <summary>
        /// Adds an opaque orange box at the given absolute bounds in the label layout.
        /// </summary>
        private void DrawDebugBox(double x, double y, double width, double height)
        {
            var box = new BoxView
            {
                BackgroundColor = Color.Orange
            };
            var boxRectangle = new Rectangle(x, y, width, height);
            AbsoluteLayout.SetLayoutBounds(box, boxRectangle);
            LabelAbsoluteLayoutView.Children.Add(box);
        }
        private void DrawLabel(string text, double x, double y, double width, double height, float fontSize,
            Color textColor, TextAlignment vertTextAlignment, Color background)
        {
            // Sizes are reduced to 95% when the manufacturer name contains "samsung", applied to
            // both FontSize and the formatted text.
            var fontScaleForDevice = DeviceInfo.Manufacturer.ToLower().Contains("samsung") ? 0.95 : 1.0;
            // The horizontal alignment always comes from the control's property; only the vertical
            // alignment varies per call (End for the main row, Center for furigana).
            var kanjiLayout = new Label
            {
                Text = text,
                FormattedText = FormattedStringHelper.GetFormattedString(text, KanjiFontName, (int)(fontSize * fontScaleForDevice), textColor),
                VerticalTextAlignment = vertTextAlignment,
                HorizontalTextAlignment = HorizontalTextAlignment,
                FontFamily = KanjiFontName,
                TextColor = textColor,
                FontSize = fontSize * fontScaleForDevice,
                BackgroundColor = background
            };

            // Bounds are given in device-independent units relative to the absolute layout, so x
            // and y are offsets from its top-left corner.
            var kanjiRect = new Rectangle(x, y, width, height);
            AbsoluteLayout.SetLayoutBounds(kanjiLayout, kanjiRect);
            LabelAbsoluteLayoutView.Children.Add(kanjiLayout);
        }
    }
}
