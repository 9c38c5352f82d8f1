/*
 * A Xamarin.Forms view that shows four answer buttons in a two-by-two grid inside an
 * AbsoluteLayout and reports whether the correct one was found without a wrong press first.
 * Bindable-property callbacks copy bound values into plain properties, and OnPropertyChanged
 * triggers a redraw when size, visibility or any button text changes. Draw sizes the grid from the
 * width and height that OnSizeAllocated stores, so a positive size must have been allocated first.
 * A press compares the button's text with CorrectAnswer. Wrong presses dim and disable that
 * button, while the correct press dims the rest and runs one of two commands.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.CustomControls
{
	[DesignTimeVisible(true)]
	public partial class KanaFourButtonPicker : ContentView
	{

		#region Bindable Properties

		/// <summary>
		/// The change callback copies the new bound value into the plain Button1Text property,
		/// which Draw reads. The other three button texts follow the same pattern.
		/// </summary>
		public static readonly BindableProperty Button1TextProperty =
			BindableProperty.Create(nameof(Button1Text),
									typeof(string),
									typeof(KanaFourButtonPicker),
									"",
									BindingMode.OneWay,
									  null, Button1TextPropertyChanged);

		/// <summary>
		/// This is a plain auto-property, not backed by GetValue. Setting it directly does not pass
		/// through OnPropertyChanged, so it causes no redraw.
		/// </summary>
		public string Button1Text { get; set; }

		private static void Button1TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((KanaFourButtonPicker)bindable).Button1Text = (string)newValue;
		}

		public static readonly BindableProperty Button2TextProperty =
			BindableProperty.Create(nameof(Button2Text),
									typeof(string),
									typeof(KanaFourButtonPicker),
									"",
									BindingMode.OneWay,
									  null, Button2TextPropertyChanged);

		public string Button2Text { get; set; }

		private static void Button2TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((KanaFourButtonPicker)bindable).Button2Text = (string)newValue;
		}

		public static readonly BindableProperty Button3TextProperty =
			BindableProperty.Create(nameof(Button3Text),
									typeof(string),
									typeof(KanaFourButtonPicker),
									"",
									BindingMode.OneWay,
									  null, Button3TextPropertyChanged);

		public string Button3Text { get; set; }

		private static void Button3TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((KanaFourButtonPicker)bindable).Button3Text = (string)newValue;
		}

		public static readonly BindableProperty Button4TextProperty =
			BindableProperty.Create(nameof(Button4Text),
									typeof(string),
									typeof(KanaFourButtonPicker),
									"",
									BindingMode.OneWay,
									  null, Button4TextPropertyChanged);

		public string Button4Text { get; set; }

		private static void Button4TextPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((KanaFourButtonPicker)bindable).Button4Text = (string)newValue;
		}

		/// <summary>
		/// FontFamily is only read when DrawButton creates buttons, and it is not in
		/// OnPropertyChanged's list. Changing it alone leaves the current buttons unchanged until
		/// some other change redraws them.
		/// </summary>
		public static readonly BindableProperty FontFamilyProperty =
			BindableProperty.Create(nameof(FontFamily),
									typeof(string),
									typeof(KanaFourButtonPicker),
									"",
									BindingMode.OneWay,
									  null, FontFamilyPropertyChanged);

		public string FontFamily { get; set; }

		private static void FontFamilyPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((KanaFourButtonPicker)bindable).FontFamily = (string)newValue;
		}

		/// <summary>
		/// A button counts as correct when its Text equals this string exactly. If several buttons
		/// carry that text, each of them is treated as correct.
		/// </summary>
		public static readonly BindableProperty CorrectAnswerProperty =
			BindableProperty.Create(nameof(CorrectAnswer),
									typeof(string),
									typeof(KanaFourButtonPicker),
									"",
									BindingMode.OneWay,
									  null, CorrectAnswerPropertyChanged);

		public string CorrectAnswer { get; set; }

		private static void CorrectAnswerPropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			((KanaFourButtonPicker)bindable).CorrectAnswer = (string)newValue;
		}

		public static readonly BindableProperty DoneCorrectCommandProperty =
			BindableProperty.Create(nameof(DoneCorrectCommand),
									typeof(ICommand),
									typeof(Hint),
									null,
									BindingMode.TwoWay);

		/// <summary>
		/// This command runs when the correct button is pressed and no wrong press happened since
		/// the last correct answer.
		/// </summary>
		public ICommand DoneCorrectCommand
		{
			get { return (ICommand)GetValue(DoneCorrectCommandProperty); }
			set { SetValue(DoneCorrectCommandProperty, value); }
		}

		public static readonly BindableProperty DoneWrongCommandProperty =
			BindableProperty.Create(nameof(DoneWrongCommand), typeof(ICommand), typeof(Hint), null, BindingMode.TwoWay);

		/// <summary>
		/// This command runs instead of DoneCorrectCommand when a wrong press preceded the correct
		/// one.
		/// </summary>
		public ICommand DoneWrongCommand
		{
			get { return (ICommand)GetValue(DoneWrongCommandProperty); }
			set { SetValue(DoneWrongCommandProperty, value); }
		}

		#endregion

		static private double Button_Width_To_Height_Ratio = 1.16;
		static private int Pixels_Between_Buttons = 20;
		static private int Corner_Radius = 14;
		static private double Button_Text_Height_Ratio = 0.7;
		static private double Button_Text_Width_Ratio = 0.7;

		double width;
		double height;

		Button button1, button2, button3, button4;
		/// <summary>
		/// A wrong press sets this flag, and it is cleared only after a correct press has chosen
		/// which command to run. It therefore survives redraws.
		/// </summary>
		bool AnsweredIncorrectly;

		public KanaFourButtonPicker()
		{
			InitializeComponent();
		}

		protected override void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// Width and Height are -1 before layout, so the guard skips drawing until a size
			// exists and the view is visible.
			if (propertyName == WidthProperty.PropertyName ||
			   propertyName == HeightProperty.PropertyName ||
			   propertyName == IsVisibleProperty.PropertyName ||
			   propertyName == Button1TextProperty.PropertyName ||
			   propertyName == Button2TextProperty.PropertyName ||
			   propertyName == Button3TextProperty.PropertyName ||
			   propertyName == Button4TextProperty.PropertyName)
				if (Height > -1 && Width > -1 && IsVisible)
				{
					Device.BeginInvokeOnMainThread(() =>
					{
						Draw();
					});
				}
		}


		/// <summary>
		/// Zero or negative sizes are ignored, so the fields keep the last positive size for Draw.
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


		void Draw()
		{
			// Clearing the layout discards the previous buttons. Their dimmed or disabled state is
			// lost and new button fields replace them.
			AbsoluteLayoutView.Children.Clear();

			// For example, with width 232 and height 300, assumedHeight is 200 and fits, so startY
			// is 100 and the grid sits at the bottom. buttonHeight becomes (200-20)/2 = 90 and
			// buttonWidth becomes (232-20)/2 = 106.
			var assumedHeight = width / Button_Width_To_Height_Ratio;

			// When the width-derived height exceeds the available height, the grid starts at the
			// top and uses the full height instead.
			var startY = assumedHeight > height ? 0 : height - assumedHeight;

			var buttonHeight = assumedHeight > height ? height : assumedHeight;
			buttonHeight = (buttonHeight - Pixels_Between_Buttons) / 2;
			var buttonWidth = (width - Pixels_Between_Buttons) / 2;

			button1 = DrawButton(0, startY, Button1Text, buttonWidth, buttonHeight, 1);
			// The second row sits 15 below the first, so with the example numbers it starts at
			// 100+90+15 = 205. Buttons 3 and 4 form the right column at x = 106+15 = 121.
			button2 = DrawButton(0, startY + buttonHeight + 15, Button2Text, buttonWidth, buttonHeight, 2);

			button3 = DrawButton(buttonWidth + 15, startY, Button3Text, buttonWidth, buttonHeight, 3);
			button4 = DrawButton(buttonWidth + 15, startY + buttonHeight + 15, Button4Text, buttonWidth, buttonHeight, 4);
		}


		Button DrawButton(double startX, double startY, string text, double buttonWidth, double buttonHeight, int buttonNum)
		{

			var button = new CustomButton
			{
				TextColor = Color.White,
				Text = text,
				FontFamily = FontFamily,
				BackgroundColor = Theme.ButtonBackgroundColor,
				CornerRadius = Corner_Radius,
				BorderColor = Color.Transparent,
				MaxWidthOverride = Button_Text_Width_Ratio * buttonWidth,
				MaxHeightOverride = Button_Text_Height_Ratio * buttonHeight
			};

			// Each handler presses through the matching button field, which holds the latest
			// button created for that slot.
			if (buttonNum == 1)
				button.Pressed += Button1Pressed;
			if (buttonNum == 2)
				button.Pressed += Button2Pressed;
			if (buttonNum == 3)
				button.Pressed += Button3Pressed;
			if (buttonNum == 4)
				button.Pressed += Button4Pressed;



			Rectangle rectangle = new Rectangle(startX, startY, buttonWidth, buttonHeight);
			AbsoluteLayout.SetLayoutBounds(button, rectangle);

			AbsoluteLayoutView.Children.Add(button);
			return button;
		}

		void Button1Pressed(object sender, EventArgs e)
		{
			ButtonPressed(button1);
		}

		void Button2Pressed(object sender, EventArgs e)
		{
			ButtonPressed(button2);
		}

		void Button3Pressed(object sender, EventArgs e)
		{
			ButtonPressed(button3);
		}

		void Button4Pressed(object sender, EventArgs e)
		{
			ButtonPressed(button4);
		}


		void ButtonPressed(Button button)
		{
			// On a correct press, the other buttons are dimmed to 0.15 without setting the wrong
			// flag or vibrating. The pressed button is then disabled, so no button stays enabled.
			if (button.Text == CorrectAnswer)
			{
				if (button1.Text != CorrectAnswer)
					GreyOutButton(button1, 0.15, false, false);

				if (button2.Text != CorrectAnswer)
					GreyOutButton(button2, 0.15, false, false);

				if (button3.Text != CorrectAnswer)
					GreyOutButton(button3, 0.15, false, false);

				if (button4.Text != CorrectAnswer)
					GreyOutButton(button4, 0.15, false, false);

				button.IsEnabled = false;


				// The command is chosen inside the posted action, so it reads AnsweredIncorrectly
				// when the action runs. The flag is then reset for the next round.
				Device.BeginInvokeOnMainThread(async () =>
				{
					if (AnsweredIncorrectly)
						Execute(DoneWrongCommand);
					else
						Execute(DoneCorrectCommand);
					AnsweredIncorrectly = false;
				});
			}
			else
				GreyOutButton(button, 0.3, true, true);
		}

		void GreyOutButton(Button button, double opacity, bool setWrong, bool vibrate)
		{
			if (vibrate)
				App.Vibration.Vibrate();

			button.Opacity = opacity;
			button.IsEnabled = false;
			if (setWrong)
				AnsweredIncorrectly = true;
		}

		/// <summary>
		/// Null commands are skipped, and Execute is only called when CanExecute(null) returns
		/// true.
		/// </summary>
		public static void Execute(ICommand command)
		{
			if (command == null)
				return;

			if (command.CanExecute(null))
				command.Execute(null);
		}
	}
}
