/*
 * Asks the learner to tap, in order, the non-kana characters of CorrectString from a grid of
 * buttons that also holds the characters of Trickies. Setting either property rebuilds the
 * buttons, inserts each missing correct character at a random position, and resets progress. Each
 * correct tap disables its button and reveals more of the answer line. A wrong tap vibrates and
 * clears CorrectFirstTime. Once the last character is picked, DoneCommand is passed to
 * DrawView.Execute.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using J5.Helpers;
using Xamarin.Forms;

namespace J5.Views.CustomControls
{
    public class MultiPickerView : ContentView
    {
        /// <summary>
        /// OneWayToSource, so the control writes this value back to its binding source; it starts
        /// true, and LoadButtons never resets it.
        /// </summary>
        public static readonly BindableProperty CorrectFirstTimeProperty = BindableProperty.Create(
            nameof(CorrectFirstTime),
            typeof(bool),
            typeof(MultiPickerView),
            true,
            BindingMode.OneWayToSource);

        /// <summary>
        /// CorrectString and Trickies both rebuild on change, so setting both rebuilds twice, each
        /// time with a new random placement.
        /// </summary>
        public static readonly BindableProperty CorrectStringProperty = BindableProperty.Create(
            nameof(CorrectString),
            typeof(string),
            typeof(MultiPickerView),
            null,
            propertyChanged: (picker, oldValue, newValue) => ((MultiPickerView) picker).LoadButtons());

        public static readonly BindableProperty TrickiesProperty = BindableProperty.Create(
            nameof(Trickies),
            typeof(string),
            typeof(MultiPickerView),
            null,
            propertyChanged: (picker, oldValue, newValue) => ((MultiPickerView) picker).LoadButtons());

        /// <summary>
        /// Changing this only updates the top label; it does not rebuild the buttons.
        /// </summary>
        public static readonly BindableProperty SpecialTypeProperty = BindableProperty.Create(
            nameof(SpecialType),
            typeof(string),
            typeof(MultiPickerView),
            null,
            propertyChanged: (picker, oldValue, newValue) => ((MultiPickerView) picker).specialTypeLabel.Text = (string) newValue);

        public static readonly BindableProperty DoneCommandProperty = BindableProperty.Create(
            nameof(DoneCommand),
            typeof(ICommand),
            typeof(MultiPickerView),
            null);

        private readonly Random random = new Random();
        private readonly Grid grid = new Grid { RowSpacing = 6, ColumnSpacing = 6 };
        private readonly CustomLabel specialTypeLabel = new CustomLabel { TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center };
        private readonly CustomLabel answerLabel = new CustomLabel { TextColor = Color.White, HorizontalTextAlignment = TextAlignment.Center };
        private readonly List<Button> buttons = new List<Button>();
        /// <summary>
        /// The non-kana characters of CorrectString, in order; the expected next pick is
        /// kanjis[pickedCount].
        /// </summary>
        private List<char> kanjis = new List<char>();
        private int pickedCount;

        public MultiPickerView()
        {
            // Six rows with star heights 1, 2, 2, 2, 2 and 4: row 0 holds the SpecialType label,
            // row 1 holds the answer line, and buttons start at row 2, three to a row.
            new[] { 1, 2, 2, 2, 2, 4 }.ToList().ForEach(o => grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(o, GridUnitType.Star) }));
            Enumerable.Range(0, 3).ToList().ForEach(o => grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) }));
            Grid.SetColumnSpan(specialTypeLabel, 3);
            Grid.SetColumnSpan(answerLabel, 3);
            Grid.SetRow(answerLabel, 1);
            grid.Children.Add(specialTypeLabel);
            grid.Children.Add(answerLabel);
            Content = grid;
        }

        private void LoadButtons()
        {
            // Old buttons are removed from the grid before the list is cleared; otherwise they
            // would remain among the grid's children.
            buttons.ForEach(o => grid.Children.Remove(o));
            buttons.Clear();

            kanjis = (CorrectString ?? string.Empty).Where(o => !o.IsKana()).ToList();
            pickedCount = 0;

            var chars = (Trickies ?? string.Empty).ToList();
            // ToList runs the filter before any insert, so only characters missing from Trickies
            // are added. A character that occurs twice in CorrectString but not in Trickies
            // therefore gets two buttons. Example: Trickies "ab" and kanjis [x, y] give four
            // buttons, with x and y each at a random index from 0 to Count inclusive.
            kanjis.Where(o => !chars.Contains(o)).ToList().ForEach(o => chars.Insert(random.Next(chars.Count + 1), o));

            for (int i = 0; i < chars.Count; i++)
            {
                var button = new Button
                {
                    Text = chars[i].ToString(),
                    FontFamily = App.KanjiFont,
                    TextColor = Color.White,
                    BackgroundColor = Theme.ButtonBackgroundColor,
                    CornerRadius = 12
                };
                button.Clicked += (sender, args) => ButtonHit((Button) sender);
                // Button i goes to row 2 + i / 3 and column i % 3; for example, i = 4 lands in row
                // 3, column 1.
                Grid.SetRow(button, 2 + i / 3);
                Grid.SetColumn(button, i % 3);
                buttons.Add(button);
                grid.Children.Add(button);
            }

            ShowAnswer();
        }

        private void ButtonHit(Button button)
        {
            // Ignores taps while the control is disabled or once every character has been picked,
            // which also keeps kanjis[pickedCount] in range.
            if (!IsEnabled || pickedCount == kanjis.Count)
                return;

            // Matching is by text, so any button showing the expected character counts as correct.
            if (button.Text != kanjis[pickedCount].ToString())
            {
                App.Vibrate();
                CorrectFirstTime = false;
                return;
            }

            pickedCount++;
            button.IsEnabled = false;
            ShowAnswer();

            if (pickedCount == kanjis.Count)
                DrawView.Execute(DoneCommand);
        }

        private void ShowAnswer()
        {
            var index = 0;
            // The || short-circuits, so index advances only on non-kana characters. Example: for
            // CorrectString "xyz" where only y is kana, with pickedCount 1, x shows, y shows and z
            // becomes '＿', giving "xy＿".
            answerLabel.Text = string.Concat((CorrectString ?? string.Empty).Select(o => o.IsKana() || index++ < pickedCount ? o : '＿'));
        }

        public bool CorrectFirstTime
        {
            get => (bool) GetValue(CorrectFirstTimeProperty);
            set => SetValue(CorrectFirstTimeProperty, value);
        }

        public string CorrectString
        {
            get => (string) GetValue(CorrectStringProperty);
            set => SetValue(CorrectStringProperty, value);
        }

        public string Trickies
        {
            get => (string) GetValue(TrickiesProperty);
            set => SetValue(TrickiesProperty, value);
        }

        public string SpecialType
        {
            get => (string) GetValue(SpecialTypeProperty);
            set => SetValue(SpecialTypeProperty, value);
        }

        public ICommand DoneCommand
        {
            get => (ICommand) GetValue(DoneCommandProperty);
            set => SetValue(DoneCommandProperty, value);
        }
    }
}
