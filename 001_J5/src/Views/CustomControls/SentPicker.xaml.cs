/*
 * Builds a sentence-ordering exercise: the comma-separated CorrectData entries are laid out as
 * centred target rows with underlines, and the CorrectData and IncorrectData entries are shown
 * together as option buttons in an area starting 200 units below. Any change to CorrectData,
 * IncorrectData or Width queues Draw, which resets all per-round state and calls
 * InitiateButtonData to compute both layouts and create the buttons. Tapping a button sends it
 * through ButtonHit, which checks it against the next unfilled slot in CorrectLocations and
 * animates it there green or red. When every slot is filled, CheckIfDone runs DoneCommand and
 * hides the unused buttons, while CorrectFirstTime reports to its binding whether any wrong tap
 * happened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class SentPicker : ContentView
    {
        /// <summary>
        /// The callback copies each new bindable value into the plain CorrectData property, which
        /// is the value the layout code reads; the same pattern is used for IncorrectData,
        /// FontFamily and TopFontSize below.
        /// </summary>
        public static readonly BindableProperty CorrectDataProperty = BindableProperty.Create(nameof(CorrectData), typeof(string), typeof(SentPicker), "", BindingMode.TwoWay, propertyChanged: CorrectDataPropertyChanged);
        public string CorrectData { get; set; }
        static void CorrectDataPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (SentPicker)bindable;
            control.CorrectData = (string)newValue;
        }
        public static readonly BindableProperty IncorrectDataProperty = BindableProperty.Create(nameof(IncorrectData), typeof(string), typeof(SentPicker), "", BindingMode.TwoWay, propertyChanged: IncorrectDataPropertyChanged);
        public string IncorrectData { get; set; }
        static void IncorrectDataPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (SentPicker)bindable;
            control.IncorrectData = (string)newValue;
        }
        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SentPicker), "", BindingMode.TwoWay, propertyChanged: FontFamilyPropertyChanged);
        public string FontFamily { get; set; }
        static void FontFamilyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (SentPicker)bindable;
            control.FontFamily = (string)newValue;
        }
        /// <summary>
        /// Default 20; besides the button font size, this also sets how far below a slot's top its
        /// underline is drawn.
        /// </summary>
        public static readonly BindableProperty TopFontSizeProperty = BindableProperty.Create(nameof(TopFontSize), typeof(int), typeof(SentPicker), 20, BindingMode.TwoWay, propertyChanged: TopFontSizePropertyChanged);
        public int TopFontSize { get; set; }
        static void TopFontSizePropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var control = (SentPicker)bindable;
            control.TopFontSize = (int)newValue;
        }
        public static readonly BindableProperty DoneCommandProperty =
            BindableProperty.Create(
                "DoneCommand",
                typeof(ICommand),
                typeof(SentPicker),
                null, BindingMode.TwoWay);
        public ICommand DoneCommand
        {
            get { return (ICommand)GetValue(DoneCommandProperty); }
            set
            {
                SetValue(DoneCommandProperty, value);
            }
        }
        
        /// <summary>
        /// OneWayToSource, so the control only pushes this flag out to its binding source; it is
        /// cleared on the first wrong tap of a round.
        /// </summary>
        public static readonly BindableProperty CorrectFirstTimeProperty =
            BindableProperty.Create(
                "CorrectFirstTime",
                typeof(bool),
                typeof(SentPicker),
                true, BindingMode.OneWayToSource);
        public bool CorrectFirstTime
        {
            get { return (bool)GetValue(CorrectFirstTimeProperty); }
            set
            {
                SetValue(CorrectFirstTimeProperty, value);
            }
        }
        /// <summary>
        /// Last positive size from OnSizeAllocated; the row wrapping and centring in
        /// InitiateButtonData use this width, not the Width property.
        /// </summary>
        double width;
        double height;
        int Padding_Between_Buttons = 2;
        /// <summary>
        /// Top-left positions of the non-aux target slots in reading order;
        /// CurrentCorrectLocationIndex points at the slot the next tap must fill.
        /// </summary>
        List<ButtonLocation> CorrectLocations = new List<ButtonLocation>();
        List<SentPickerButton> trickyButtons = new List<SentPickerButton>();
        List<SentPickerButton> correctButtons = new List<SentPickerButton>();
        int CurrentCorrectLocationIndex = 0;
        uint buttonMoveMilliseconds = 200;
        List<SentPickerButtonData> buttonDatas;
        /// <summary>
        /// The button currently shown red in a slot, with its data; both are null when no wrong
        /// answer is on display.
        /// </summary>
        SentPickerButton incorrectButton;
        SentPickerButtonData incorrectButtonData;
        public SentPicker()
        {
            InitializeComponent();
            // Setting this here pushes the initial true value to the binding source, because the
            // property is OneWayToSource.
            CorrectFirstTime = true;
        }
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(CorrectData) || propertyName == nameof(IncorrectData) || propertyName == nameof(Width))
            {
                // Width is -1 until the view has been laid out, so no drawing happens before then;
                // the redraw is queued on the main thread because it rebuilds child views.
                if (CorrectData != null && Width > -1)
                {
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

            // Zero or negative sizes are ignored so an empty pass cannot wipe out the cached
            // layout width.
            if (width > 0 && height > 0)
            {
                this.width = width;
                this.height = height;
            }
        }
        /// <summary>
        /// Resets every piece of per-round state before rebuilding, so a property change starts a
        /// fresh round; exceptions from building are written to the console and leave the layouts
        /// partly filled.
        /// </summary>
        void Draw()
        {
            LabelAbsoluteLayoutView.Children.Clear();
            OverlineAbsoluteLayoutView.Children.Clear();
            CorrectLocations.Clear();
            trickyButtons.Clear();
            correctButtons.Clear();
            CurrentCorrectLocationIndex = 0;
            done = false;
            incorrectButton = null;
            incorrectButtonData = null;
            CorrectFirstTime = true;
            try {
                InitiateButtonData();
            }catch(Exception exc)
            {
                Console.WriteLine(exc);
            }
        }
        void InitiateButtonData()
        {
            if(IncorrectData == null)
            {
                IncorrectData = "";
            }
            // Splitting an empty string yields one empty entry, so an empty CorrectData still
            // produces one button; empty IncorrectData entries are filtered out further down.
            List<string> buttonCorrectDatas = CorrectData.Split(',').ToList();
            List<string> buttonIncorrectDatas = IncorrectData.Split(',').ToList();
            buttonDatas = new List<SentPickerButtonData>();
            int index = 0;
            double currentXSum = 0;
            int currentRow = 0;
            bool lastWasPeriod = false;
            List<double> correctRowWidths = new List<double>();
            buttonCorrectDatas.ForEach(o =>
            {
                SentPickerButtonData buttonData = new SentPickerButtonData(index, o, false, FontFamily,TopFontSize);
                if (o.StartsWith("*"))
                {
                    buttonData.IsAuxWord = true;
                }
                // A button wraps to a new row when it would not fit in the cached width or when
                // the previous entry was "。". Aux words, marked by a leading "*", never wrap. With
                // width 300, button width 100 and padding 2: 0+100<300 gives 102, then 204, and
                // 204+100=304 wraps, so 204 is recorded as row 0's width.
                if((!lastWasPeriod && (currentXSum + buttonData.Width < width)) || buttonData.IsAuxWord)
                {
                    currentXSum += buttonData.Width + Padding_Between_Buttons;
                }
                else
                {
                    correctRowWidths.Add(currentXSum);
                    lastWasPeriod = false;
                    currentRow++;
                    currentXSum = buttonData.Width + Padding_Between_Buttons;
                }
                buttonData.CorrectRow = currentRow;
                buttonDatas.Add(buttonData);
                if(o == "。")
                {
                    lastWasPeriod = true;
                }
                index++;
            });
            // Row widths include trailing padding; the final row's width is added after the loop.
            correctRowWidths.Add(currentXSum);
            double periodButtonHalfWidth = App.MaxFontSize.WidthForString("。", FontFamily, TopFontSize);
            currentRow = -1;
            currentXSum = DoesThisRowEndWithAux(buttonDatas, 0) ? periodButtonHalfWidth : 0;
            // Row pitch is the first button's height plus padding above and below, or 50 when
            // there are no buttons; Y starts one row above 0 so the first row change puts row 0 at
            // y=0.
            double rowHeight = buttonDatas.Count > 0 ? buttonDatas[0].Height + (Padding_Between_Buttons * 2) : 50;
            double currentYSum = -1 * rowHeight;
            buttonDatas.ForEach(o =>
            {
                if(o.CorrectRow != currentRow)
                {
                    double extraPeriodPadding = DoesThisRowEndWithAux(buttonDatas, o.CorrectRow) ? periodButtonHalfWidth : 0;
                    // Centres each row in the width, shifted right by the "。" width when the row
                    // ends with an aux word. Width 300 with row width 204 gives x=48.
                    currentXSum = ((width - correctRowWidths[o.CorrectRow]) / 2) + extraPeriodPadding;
                    currentYSum += rowHeight;
                }
                currentRow = o.CorrectRow;
                if (!o.IsAuxWord)
                {
                    // Aux words get a correct location but no slot in CorrectLocations, since they
                    // are placed at the start and never tapped.
                    CorrectLocations.Add(new ButtonLocation(currentXSum, currentYSum));
                }
                o.SetCorrectLocation(currentXSum, currentYSum);
                currentXSum += o.Width + Padding_Between_Buttons;
            });
            buttonIncorrectDatas.ForEach(o =>
            {
                // Distractors keep counting from the last correct index, so every button Id stays
                // unique; aux-marked and empty entries are skipped.
                if (!o.StartsWith("*")&& o != "")
                {
                    SentPickerButtonData buttonData = new SentPickerButtonData(index, o, true, FontFamily, TopFontSize);
                    buttonDatas.Add(buttonData);
                    index++;
                }
            });
            if (DB.Settings.ADMINMODE == 0)
            {
                // Options are shuffled by sorting on random GUIDs unless ADMINMODE is nonzero, in
                // which case correct entries come first in their sentence order.
                buttonDatas = buttonDatas.OrderBy(q => Guid.NewGuid()).ToList();
            }
            currentXSum = 0;
            currentRow = 0;
            List<double> optionRowWidths = new List<double>();
            // Second wrapping pass for the option area, covering only non-aux buttons. The option
            // row is stored in CorrectRow, overwriting the target row; aux words keep theirs.
            buttonDatas.ForEach(o =>
            {
                if(!o.IsAuxWord)
                {
                    if (currentXSum + o.Width < width)
                    {
                        currentXSum += o.Width + Padding_Between_Buttons;
                    }
                    else
                    {
                        optionRowWidths.Add(currentXSum);
                        currentRow++;
                        currentXSum = o.Width + Padding_Between_Buttons;
                    }
                    o.CorrectRow = currentRow;
                }
                
            });
            optionRowWidths.Add(currentXSum);
            currentRow = -1;
            currentXSum = 0;
            // Shifts the option area so its first row sits at y=200, below the target rows.
            currentYSum = -1 * rowHeight + 200;
            buttonDatas.ForEach(o =>
            {
                if (!o.IsAuxWord)
                {
                    if (o.CorrectRow != currentRow)
                    {
                        currentXSum = ((width - optionRowWidths[o.CorrectRow]) / 2);
                        currentYSum += rowHeight;
                    }
                    currentRow = o.CorrectRow;
                    o.SetOptionLocation(currentXSum, currentYSum);
                    currentXSum += o.Width + Padding_Between_Buttons;
                }
            });
            // Buttons with the same Kj and K values get each other's first correct location. A
            // repeated word or a matching distractor can therefore fill either slot, because
            // HasCorrectLocation is checked against the button's list.
            buttonDatas.ForEach(o =>
            {
                buttonDatas.ForEach(p =>
                {
                    if(o.Id != p.Id)
                    {
                        if(o.Kj == p.Kj && o.K == p.K)
                        {
                            if(o.CorrectLocations.Count > 0)
                            {
                                p.CorrectLocations.Add(o.CorrectLocations[0]);
                            }
                        }
                    }
                });
            });
            // All underlines are added to the layout before any button, so the buttons, added
            // later, are drawn over them.
            buttonDatas.ForEach(o =>
            {
                DrawLines(o);
            });
            buttonDatas.ForEach(o =>
            {
                DrawOption(o, o.IsAuxWord);
            });
        }
        /// <summary>
        /// Takes the last button in list order among those whose CorrectRow equals the given row;
        /// an empty row returns false.
        /// </summary>
        bool DoesThisRowEndWithAux(List<SentPickerButtonData> buttonDatas, int currentRow)
        {
            List<SentPickerButtonData> thisRowButtonDatas = buttonDatas.Where(o => o.CorrectRow == currentRow).ToList();
            if(thisRowButtonDatas.Count == 0)
            {
                return false;
            }
            return thisRowButtonDatas[thisRowButtonDatas.Count - 1].IsAuxWord;
        }
        /// <summary>
        /// Adds an orange BoxView with the given bounds to the label layout.
        /// </summary>
        void DrawDebugBox(double x, double y, double width, double height)
        {
            BoxView boxView = new BoxView();
            boxView.BackgroundColor = Color.Orange;
            var viewLoc = new Rectangle(x, y, width, height);
            AbsoluteLayout.SetLayoutBounds(boxView, viewLoc);
            LabelAbsoluteLayoutView.Children.Add(boxView);
        }
        void DrawLines(SentPickerButtonData buttonData)
        {
            // Draws a 2-unit grey underline under the button's first correct slot, offset by
            // TopFontSize; aux words and distractors with no correct location get none.
            if(!buttonData.IsAuxWord && buttonData.CorrectLocations.Count > 0)
            {
                BoxView boxView = new BoxView();
                boxView.BackgroundColor = Color.FromRgb(128, 128, 128);
                var viewLoc = new Rectangle(buttonData.CorrectLocations[0].X, buttonData.CorrectLocations[0].Y + TopFontSize, buttonData.Width, 2);
                AbsoluteLayout.SetLayoutBounds(boxView, viewLoc);
                LabelAbsoluteLayoutView.Children.Add(boxView);
            }
        }
        void DrawOption(SentPickerButtonData buttonData, bool auxWord = false)
        {
            SentPickerButton button = new SentPickerButton(auxWord);
            button.JText = buttonData.J;
            // Off iOS the font is scaled to 80% of the size computed for the layout.
            button.FontSize = App.IsIOS ? buttonData.FontSize : buttonData.FontSize * .8f;
            button.FontName = App.KanjiFont;
            button.Margin = 0;
            button.Padding = 0;

            button.Hit += (object sender, EventArgs args) =>
            {
                ButtonHit(button, buttonData);
            };
            buttonData.Status = auxWord ? PickerButtonStatus.Correct : PickerButtonStatus.Option;
            // Aux words go straight to their correct slot already marked Correct; all others start
            // at their option position.
            var viewLoc = auxWord ? new Rectangle(buttonData.CorrectLocations[0].X, buttonData.CorrectLocations[0].Y, buttonData.Width, buttonData.Height) : new Rectangle(buttonData.OptionX, buttonData.OptionY, buttonData.Width, buttonData.Height);
            AbsoluteLayout.SetLayoutBounds(button, viewLoc);
            LabelAbsoluteLayoutView.Children.Add(button);
            // The two lists let CheckIfDone reach every created button to hide the unused ones.
            if (buttonData.IsTricky)
            {
                trickyButtons.Add(button);
            }
            else
            {
                correctButtons.Add(button);
            }
        }
        void ButtonHit(SentPickerButton button, SentPickerButtonData buttonData)
        {
            // Taps are ignored after completion, which also keeps CurrentCorrectLocationIndex from
            // running past the end of CorrectLocations, and while a wrong-answer move is
            // animating.
            if (done)
            {
                return;
            }
            if (animatingMove)
            {
                return;
            }
            Device.BeginInvokeOnMainThread(async () =>
            {
                // Tapping any other button while one is shown red first sends the red one back
                // grey to its option spot. TranslateTo offsets are relative to layout bounds, so
                // (0,0) is home. The tapped button is then handled as an option.
                if (incorrectButtonData != null && incorrectButton != button)
                {
                    incorrectButton.TurnGrey();
                    incorrectButtonData.Status = PickerButtonStatus.Option;
                    incorrectButtonData = null;
                    MoveButton(incorrectButton, 0, 0);
                    buttonData.Status = PickerButtonStatus.Option;
                }
                if (buttonData.Status == PickerButtonStatus.Option)
                {
                    // Only the next unfilled slot is valid, which enforces left-to-right order
                    // across rows.
                    ButtonLocation correctLocation = CorrectLocations[CurrentCorrectLocationIndex];
                    if (buttonData.HasCorrectLocation(correctLocation.X, correctLocation.Y))
                    {
                        button.TurnGreen();
                        // The index moves forward before the animation awaits. Translation is slot
                        // minus option position: an option at (50,200) and a slot at (10,0) give a
                        // move of (-40,-200).
                        CurrentCorrectLocationIndex++;
                        buttonData.Status = PickerButtonStatus.Correct;
                        await button.TranslateTo(correctLocation.X - buttonData.OptionX, correctLocation.Y - buttonData.OptionY, buttonMoveMilliseconds);
                        CheckIfDone();
                    }
                    else
                    {
                        // A wrong tap clears CorrectFirstTime for the rest of the round and shows
                        // the button red in the slot it was tried for, until it or another button
                        // is tapped.
                        CorrectFirstTime = false;
                        button.TurnRed();
                        MoveButton(button, correctLocation.X - buttonData.OptionX, correctLocation.Y - buttonData.OptionY);
                        buttonData.CurrentX = correctLocation.X;
                        buttonData.CurrentY = correctLocation.Y;
                        buttonData.Status = PickerButtonStatus.Incorrect;
                        incorrectButton = button;
                        incorrectButtonData = buttonData;
                    }
                }
                else if (buttonData.Status == PickerButtonStatus.Incorrect)
                {
                    button.TurnGrey();
                    await button.TranslateTo(0, 0, buttonMoveMilliseconds);
                    buttonData.Status = PickerButtonStatus.Option;
                }
            });
        }
        bool animatingMove;
        /// <summary>
        /// Sets animatingMove for the duration of the animation so ButtonHit drops taps until the
        /// move finishes.
        /// </summary>
        void MoveButton(SentPickerButton button, double xDelta, double yDelta)
        {
            Device.BeginInvokeOnMainThread(async () =>
            {
                animatingMove = true;
                await button.TranslateTo(xDelta, yDelta, buttonMoveMilliseconds);
                animatingMove = false;
            });
        }
        bool done;
        void CheckIfDone()
        {
            // Completion is reached when the index has passed every non-aux slot. DoneCommand
            // runs, and every button that is neither green nor aux, distractors included, is
            // hidden on the main thread.
            if(CurrentCorrectLocationIndex >= CorrectLocations.Count)
            {
                done = true;
                Execute(DoneCommand);
                trickyButtons.ForEach(o =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (!o.IsGreen && !o.IsAuxWord)
                        {
                            o.IsVisible = false;
                        }
                    });
                });
                correctButtons.ForEach(o =>
                {
                    Device.BeginInvokeOnMainThread(() =>
                    {
                        if (!o.IsGreen && !o.IsAuxWord)
                        {
                            o.IsVisible = false;
                        }
                    });
                });
            }
        }
        /// <summary>
        /// Does nothing for a null command and only executes when CanExecute, called with a null
        /// parameter, returns true.
        /// </summary>
        public static void Execute(ICommand command)
        {
            if (command == null)
                return;

            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }
    }
}
