/*
 * Hosts a square drawing area in which the user traces a character stroke by stroke. Each size
 * allocation computes the largest centred square, builds a DrawModel from HintChar and Cords, and
 * stacks four layers: a background box, a hint label, a WriteViewModel that captures strokes, and
 * start and end dots for the current stroke. Events from the write view drive progress. A finished
 * line advances the model and moves the dots. Finishing every line runs DoneCommand and
 * FullyDoneCommand and disables input, while a reset restarts the model and sets CorrectFirstTime
 * to false.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Input;
using J5.EventArguments;
using J5.Extensions;
using J5.Model;
using J5.ViewModels.CustomControls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [DesignTimeVisible(true)]
    public partial class DrawView : ContentView
    {
        public static readonly BindableProperty DrwViewBackgroundColorProperty = BindableProperty.Create(
            propertyName: "DrwViewBackgroundColor",
            returnType: typeof(Color),
            declaringType: typeof(DrawView),
            defaultValue: Color.Transparent
        );

        public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(
            propertyName: nameof(FontFamily),
            returnType: typeof(string),
            declaringType: typeof(DrawView),
            defaultValue: null);

        public static readonly BindableProperty HintCharProperty = BindableProperty.Create(
            nameof(HintChar),
            typeof(string),
            typeof(DrawView),
            null);

        /// <summary>
        /// TwoWay, so the message set on a wrong stroke, or cleared on completion, flows back to
        /// the bound source.
        /// </summary>
        public static readonly BindableProperty IncorrectStrokeMessageProperty = BindableProperty.Create(
            propertyName: "IncorrectStrokeMessage",
            returnType: typeof(string),
            declaringType: typeof(DrawView),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.TwoWay);

        public static readonly BindableProperty HintCharOpacityProperty = BindableProperty.Create(
            nameof(HintCharOpacity),
            typeof(double),
            typeof(DrawView),
            1.0,
            BindingMode.TwoWay,
            propertyChanged: (drwView, oldValue, newValue) =>
            {
                // The hint is rebuilt only when opacity rises, for example from 0 to 0.1 after a
                // reset. A lower value leaves the current label untouched, because ShowHint reads
                // HintCharOpacity only when it builds a new label.
                if ((double) newValue > (double) oldValue)
                {
                    ((DrawView) drwView).ShowHint();
                }
            });

        public static readonly BindableProperty HintCharTextColorProperty = BindableProperty.Create(
            nameof(HintCharTextColor),
            typeof(Color),
            typeof(DrawView),
            Color.White);

        public static readonly BindableProperty DotsVisibleProperty =
            BindableProperty.Create(
                nameof(DotsVisible),
                typeof(bool),
                typeof(DrawView),
                true,
                BindingMode.TwoWay,
                propertyChanged: (drwView, oldValue, newValue) =>
                {
                    // Dots are drawn only on a false-to-true change. Setting false does not remove
                    // dots already on screen, and setting true again while already true does
                    // nothing.
                    if (!(bool) oldValue && ((bool)newValue))
                    {
                        ((DrawView) drwView).AddDotsForLine();
                    }
                }
            );

        /// <summary>
        /// Passed to DrawModel together with HintChar. When it is null or empty, Initialize builds
        /// the model but draws no layers.
        /// </summary>
        public static readonly BindableProperty CordsProperty = BindableProperty.Create(
            nameof(Cords),
            typeof(string),
            typeof(DrawView),
            null);
        
        /// <summary>
        /// Handed to the WriteViewModel constructor when the stroke layer is created.
        /// </summary>
        public static readonly BindableProperty RelsProperty = BindableProperty.Create(
            nameof(Rels),
            typeof(string),
            typeof(DrawView),
            null);

        /// <summary>
        /// OneWayToSource reports the result outward. Initialize sets it back to true, and the
        /// first reset of an attempt sets it to false.
        /// </summary>
        public static readonly BindableProperty CorrectFirstTimeProperty = BindableProperty.Create(
            nameof(CorrectFirstTime),
            typeof(bool),
            typeof(DrawView),
            true,
            BindingMode.OneWayToSource);

        public static readonly BindableProperty DoneCommandProperty = BindableProperty.Create(
            nameof(DoneCommand),
            typeof(ICommand),
            typeof(DrawView),
            null);

        public static readonly BindableProperty FullyDoneCommandProperty = BindableProperty.Create(
            nameof(FullyDoneCommand),
            typeof(ICommand),
            typeof(DrawView),
            null);

        public static readonly BindableProperty IsKanaProperty = BindableProperty.Create(
            nameof(IsKana),
            typeof(bool),
            typeof(DrawView),
            false);

        public static readonly BindableProperty HideHintCommandProperty = BindableProperty.Create(
            nameof(HideHintCommand),
            typeof(ICommand),
            typeof(DrawView),
            null);

        /// <summary>
        /// The callback ignores the new value, so flipping the bool either way acts as a trigger
        /// for ResetForKjDetails.
        /// </summary>
        public static readonly BindableProperty ResetDrawingFlipFlopProperty =  BindableProperty.Create(
            nameof(ResetDrawingFlipFlop),
            typeof(bool),
            typeof(DrawView),
            null,
            propertyChanged: (drwView, oldValue, newValue) =>
            {
                ((DrawView) drwView).ResetForKjDetails();
            });

        /// <summary>
        /// Tracks the current stroke and completion; it is replaced on every Initialize.
        /// </summary>
        private Model.DrawModel model;
        /// <summary>
        /// Records each dot added to DotAbsoluteLayoutView so ClearDots can remove them.
        /// </summary>
        private readonly List<View> dotViews = new List<View>();
        private WriteViewModel writeView ;
        /// <summary>
        /// Side of the square drawing area; xOffset and yOffset below centre that square inside the
        /// allocated bounds.
        /// </summary>
        private double size;
        private double xOffset;
        private double yOffset;
        private BoxView backgroundBox;
        private CustomLabel hintLabel;
        
        public DrawView()
        {
            InitializeComponent();
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            // Zero-sized passes are ignored. With width 400 and height 600, size is 400, xOffset
            // is 0 and yOffset is 100.
            if (width > 0 && height > 0)
            {
                size = width < height ? width : height;
                xOffset = width > height ? (width - height) / 2 : 0;
                yOffset = height > width ? (height - width) / 2 : 0;
                // Runs on every size allocation, so a new layout also restarts drawing progress.
                Initialize();
            }
        }
        
        private void Initialize()
        {
            model = new Model.DrawModel(HintChar, Cords);
            CorrectFirstTime = true;

            // The old stroke layer is removed and nulled so ShowWriteView builds a fresh one with
            // the current offsets and Rels; ShowWriteView returns early while one exists.
            if (writeView != null)
            {
                StrokeAbsoluteLayoutView.Children.Remove(writeView);
                writeView = null;
            }
            if (!string.IsNullOrEmpty(Cords))
            {
                // Background is added before the hint so the label sits above the box in the same
                // layout.
                DrawBackground();
                ShowHint();
                ShowWriteView();
                AddDotsForLine();
            }
        }

        private void DrawBackground()
        {
            if (backgroundBox != null)
            {
                HintAbsoluteLayoutView.Children.Remove(backgroundBox);
            }
            
            backgroundBox = new BoxView();
            backgroundBox.BackgroundColor = Theme.ButtonBackgroundColor;
            AbsoluteLayout.SetLayoutBounds(backgroundBox, new Rectangle(xOffset, yOffset, size, size));
            HintAbsoluteLayoutView.Children.Add(backgroundBox);
        }

        private void ShowHint()
        {
            // Checks the control's own Opacity, not HintCharOpacity.
            if (Opacity == 0) return;
            
            if (hintLabel != null)
            {
                HintAbsoluteLayoutView.Children.Remove(hintLabel);
            }
            
            hintLabel = new CustomLabel();

            hintLabel.TextColor = HintCharTextColor;
            hintLabel.Opacity = HintCharOpacity;
            hintLabel.Text = HintChar;
            hintLabel.FontFamily = FontFamily;
            hintLabel.HorizontalTextAlignment = TextAlignment.Center;

            // The label is made slightly larger than the square and shifted back by half the
            // extra. On a phone with size 400: ratio 1.06, so the label is 424 wide,
            // labelPartFabric is 12, and the bounds start at (xOffset-12, yOffset-12). On other
            // devices with size 400: ratio 1.065 gives 426, labelPartFabric is 13, x is xOffset-13
            // and y is yOffset-10.4.
            double fontSizeRatio = App.DeviceType == J5.DeviceType.Phone ? 1.06 : 1.065;
            double xFontSizeOffset = App.DeviceType == J5.DeviceType.Phone ? 1 : 0.8;
            double yFontSizeOffset = App.DeviceType == J5.DeviceType.Phone ? 1 : 1;
            double labelPartFabric = ((fontSizeRatio * size) - size) / 2;
            var bounds = new Rectangle(xOffset - (labelPartFabric * yFontSizeOffset), yOffset - (labelPartFabric * xFontSizeOffset), size * fontSizeRatio, size * fontSizeRatio);
            AbsoluteLayout.SetLayoutBounds(hintLabel, bounds);
            HintAbsoluteLayoutView.Children.Add(hintLabel);
        }

        private void ShowWriteView()
        {
            // Keeps a single stroke layer; Initialize clears the field when a rebuild is needed.
            if (writeView != null) return;
            
            if (writeView != null)
            {
                StrokeAbsoluteLayoutView.Children.Remove(writeView);
            }

            writeView = new WriteViewModel(Rels);
            // These three handlers are the only path by which drawing progress reaches the model
            // and the bound commands.
            writeView.Reset += WriteViewReset;
            writeView.LineComplete += WriteViewLineDone;
            writeView.IncorrectStroke += WriteViewIncorrectStroke;
            // The write view also receives the centring offsets used for its layout bounds.
            writeView.XOffSet = xOffset;
            writeView.YOffSet = yOffset;
            
            var bounds = new Rectangle(xOffset, yOffset, size, size);
            AbsoluteLayout.SetLayoutBounds(writeView, bounds);
            StrokeAbsoluteLayoutView.Children.Add(writeView);
        }

        private void AddDotsForLine()
        {
            // Old dots are cleared first, then the current stroke's start and end coordinates are
            // drawn.
            if (DotsVisible)
            {
                ClearDots();
                var stroke = model.GetCurrentStroke();
                DrawDot(stroke.StartCord, CordType.Start);
                DrawDot(stroke.EndCord, CordType.End);
            }
        }

        private void DrawDot(Cord cord, CordType cordType)
        {
            // The local size shadows the field: a 40-unit dot on the 0–1000 scale with a 400 px
            // square is 16 px wide.
            double size = CordToPixelLocation(40);
            var dot = new BoxView()
            {
                CornerRadius = size / 2,
                BackgroundColor = cordType == CordType.End
                    ? Theme.StrokeEndColor.ToXamarinFormsColor()
                    : cordType == CordType.Start
                        ? Theme.StrokeStartColor.ToXamarinFormsColor()
                        : Color.Transparent
            };
            // Centres the dot on the coordinate. A cord x of 500 with size 400 gives 200 + xOffset
            // - 8.
            var bounds = new Rectangle(
                CordToPixelLocation(cord.x) + xOffset - size / 2,
                CordToPixelLocation(cord.y) + yOffset - size / 2,
                size,
                size);
            AbsoluteLayout.SetLayoutBounds(dot, bounds);
            DotAbsoluteLayoutView.Children.Add(dot);
            dotViews.Add(dot);
        }

        private void WriteViewReset(object sender, System.EventArgs args)
        {
            // Fires when the write view requests a reset, marking this attempt as not correct
            // first time.
            App.Vibrate();

            CorrectFirstTime = false;
            writeView.ClearStrokes();
            ClearDots();
            // The first reset with a hidden hint raises its opacity to 0.1, which through the
            // property callback redraws it faintly. Later resets instead force the dots on and run
            // HideHintCommand.
            if (HintCharOpacity.Equals(0))
            {
                HintCharOpacity = 0.1;
            }
            else
            {
                DotsVisible = true;
                Execute(HideHintCommand);
            }

            // The model and the write view restart at the first stroke before dots are drawn for
            // it.
            model.Reset();
            writeView.ResetStrokes();
            AddDotsForLine();
        }

        private void ClearDots()
        {
            // Removes each recorded dot from the dot layout.
            dotViews.ForEach(o => DotAbsoluteLayoutView.Children.Remove(o));
        }

        private void WriteViewLineDone(object sender, System.EventArgs args)
        {
            // Advances the model to the next stroke; completion is then read from model.Done.
            model.LineDone();
            if (model.Done)
            {
                ClearDots();
                // Raising opacity from a lower value triggers the callback that shows the hint.
                HintCharOpacity = 0.1;
                IncorrectStrokeMessage = string.Empty;
                // DoneCommand runs both here and on a wrong stroke; FullyDoneCommand runs only
                // here.
                Execute(DoneCommand);
                Execute(FullyDoneCommand);
                // Input stays disabled until ResetForKjDetails enables it again.
                StrokeAbsoluteLayoutView.IsEnabled = false;
                return;
            }
            AddDotsForLine();
        }

        private void WriteViewIncorrectStroke(object sender, WriteViewIncorrectStrokeEventArgs args)
        {
            // Takes the message supplied by the write view's event and pushes it out through the
            // TwoWay binding.
            IncorrectStrokeMessage = args.ErrorMessage;
            Execute(DoneCommand);
        }

        /// <summary>
        /// Convert a J5 location to a pixel location.
        /// </summary>
        /// <param name="cordLocation"> The location to convert from J5 to pixels. </param>
        /// <returns> Returns the pixel version of the given location. </returns>
        private double CordToPixelLocation(int cordLocation)
        {
            // Coordinates use a 0–1000 scale across the square; 250 with size 400 gives 100 px.
            return cordLocation / 1000.0 * size;
        }
      
        /// <summary>
        /// Restarts drawing on the existing model and write view, clears Done, and re-enables
        /// input. It relies on Initialize having already created both, which happens only when
        /// Cords is non-empty.
        /// </summary>
        public void ResetForKjDetails()
        {
            writeView.ClearStrokes();
            ClearDots();
            model.Done = false;
            model.Reset();
            writeView.ResetStrokes();
            AddDotsForLine();
            StrokeAbsoluteLayoutView.IsEnabled = true;
        }
        
        /// <summary>
        /// A null command is a no-op. Otherwise the command runs with a null parameter, and only
        /// when CanExecute(null) allows it.
        /// </summary>
        public static void Execute(ICommand command)
        {
            if (command == null)
            {
                return;
            }

            if (command.CanExecute(null))
            {
                command.Execute(null);
            }
        }

        public ICommand DoneCommand
        {
            get => (ICommand) GetValue(DoneCommandProperty);
            set => SetValue(DoneCommandProperty, value);
        }

        public ICommand FullyDoneCommand
        {
            get => (ICommand) GetValue(FullyDoneCommandProperty);
            set => SetValue(FullyDoneCommandProperty, value);
        }

        public bool IsKana
        {
            get => (bool) GetValue(IsKanaProperty);
            set => SetValue(IsKanaProperty, value);
        }

        public ICommand HideHintCommand
        {
            get => (ICommand) GetValue(HideHintCommandProperty);
            set => SetValue(HideHintCommandProperty, value);
        }

        /// <summary>
        /// Only changes in the value matter; see the property's callback.
        /// </summary>
        public bool ResetDrawingFlipFlop
        {
            get => (bool) GetValue(ResetDrawingFlipFlopProperty);
            set => SetValue(ResetDrawingFlipFlopProperty, value);
        }
        
        public string IncorrectStrokeMessage
        {
            get => (string)GetValue(IncorrectStrokeMessageProperty);
            set => SetValue(IncorrectStrokeMessageProperty, value);
        }

        public string HintChar
        {
            get => (string) GetValue(HintCharProperty);
            set => SetValue(HintCharProperty, value);
        }

        /// <summary>
        /// Setting a higher value redraws the hint through the property callback.
        /// </summary>
        public double HintCharOpacity
        {
            get => (double) GetValue(HintCharOpacityProperty);
            set => SetValue(HintCharOpacityProperty, value);
        }

        public Color HintCharTextColor
        {
            get => (Color) GetValue(HintCharTextColorProperty);
            set => SetValue(HintCharTextColorProperty, value);
        }

        public Color DrwViewBackgroundColor
        {
            get => (Color) GetValue(DrwViewBackgroundColorProperty);
            set => SetValue(DrwViewBackgroundColorProperty, value);
        }
        
        public string FontFamily
        {
            get => (string)GetValue(FontFamilyProperty);
            set => SetValue(FontFamilyProperty, value);
        }

        /// <summary>
        /// Read by Initialize on each size allocation; changing it later does not rebuild the view
        /// by itself.
        /// </summary>
        public string Cords
        {
            get => (string) GetValue(CordsProperty);
            set => SetValue(CordsProperty, value);
        }

        public string Rels
        {
            get => (string) GetValue(RelsProperty);
            set => SetValue(RelsProperty, value);
        }
        
        /// <summary>
        /// Written by this control and read by the binding source.
        /// </summary>
        public bool CorrectFirstTime
        {
            get => (bool) GetValue(CorrectFirstTimeProperty);
            set => SetValue(CorrectFirstTimeProperty, value);
        }
        
        /// <summary>
        /// Setting it from false to true redraws the current stroke's dots.
        /// </summary>
        public bool DotsVisible 
        {
            get => (bool) GetValue(DotsVisibleProperty);
            set => SetValue(DotsVisibleProperty, value);
        }
    }
}
