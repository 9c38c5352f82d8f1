/*
 * Models one row of up to eight kanji buttons, or a title row when Title is set. The learned kanji
 * for the row are fixed at construction. When the owner is a KanjiListViewModel, a tap opens that
 * kanji's details. Otherwise taps toggle learned kanji in SelectedKanji, and the all button
 * selects or clears every learned kanji. Each selection change re-notifies the button colors and
 * the +/- label and informs a CustomReviewViewModel owner. The numbered Button properties forward
 * to shared per-index helpers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Color = System.Drawing.Color;
using J5.Model.SQLEntities;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class KanjiListRowData : GalaSoft.MvvmLight.ViewModelBase
	{
		ViewModel viewModel;
		List<string> kanji;
		List<string> learnedKanji;

		public KanjiListRowData(ViewModel viewModel, List<string> kanji, List<W> firstSingleKjWords, List<Prog> learnedProgs)
		{
			this.viewModel = viewModel;
			this.kanji = kanji;
			var learnedProgIds = learnedProgs.Select(o => o.id).ToList();
			// A kanji counts as learned when any given word contains it in its kanji text and that
			// word's progress id is learned. A kanji found only in unlearned words stays
			// unlearned.
			learnedKanji = kanji.Where(k => firstSingleKjWords.Any(w => (w.KJ ?? "").Contains(k) && learnedProgIds.Contains(w.PROG))).ToList();
		}

		/// <summary>
		/// This class only ever adds learned kanji here, and the owning screen reads the selection.
		/// </summary>
		public List<string> SelectedKanji { get; } = new List<string>();
		public List<string> Kanji => kanji;

		public string Title { get; set; }
		public bool IsTitleVisible => Title != null;
		/// <summary>
		/// Shows "-" when every learned kanji is selected and "+" otherwise; with no learned kanji,
		/// All is true, so the label is "-".
		/// </summary>
		public string AddSubText => learnedKanji.All(SelectedKanji.Contains) ? "-" : "+";
		/// <summary>
		/// Hidden on the kanji list screen and on rows with no learned kanji.
		/// </summary>
		public bool AllButtonVisible => !(viewModel is KanjiListViewModel) && learnedKanji.Count > 0;
		public ICommand AllButtonHit => new Command(() =>
		{
			// The choice is made before clearing, so "+" selects every learned kanji and "-"
			// leaves the selection empty.
			var selectAll = AddSubText == "+";
			SelectedKanji.Clear();
			if (selectAll)
				SelectedKanji.AddRange(learnedKanji);
			SelectionChanged();
		});
		public string EnglishFont => App.EnglishFont;
		public string KanjiFont => App.KanjiFont;

		/// <summary>
		/// Slots past the row's kanji count get an empty title and are hidden, so a row of five
		/// shows three blank slots.
		/// </summary>
		string ButtonTitle(int i) => i < kanji.Count ? kanji[i] : "";
		bool ButtonVisible(int i) => i < kanji.Count;
		Color ButtonBackgroundColor(int i) => i < kanji.Count && SelectedKanji.Contains(kanji[i]) ? Theme.AffirmativeButtonColor : Theme.ButtonBackgroundColor;
		/// <summary>
		/// Learned kanji use white text and all other kanji use light slate gray.
		/// </summary>
		Color ButtonColor(int i) => i < kanji.Count && learnedKanji.Contains(kanji[i]) ? Color.White : Color.LightSlateGray;
		ICommand ButtonHit(int i) => new Command(() =>
		{
			// On the kanji list screen a tap only opens the details page and never changes the
			// selection.
			if (viewModel is KanjiListViewModel kanjiListViewModel)
			{
				kanjiListViewModel.KanjiTapped(kanji[i]);
				return;
			}
			// Unlearned kanji cannot be selected, so the tap is ignored.
			if (!learnedKanji.Contains(kanji[i]))
				return;
			// Remove returns false when the kanji was not selected, so the same tap adds it
			// instead, which makes the button a toggle.
			if (!SelectedKanji.Remove(kanji[i]))
				SelectedKanji.Add(kanji[i]);
			SelectionChanged();
		});

		void SelectionChanged()
		{
			// Builds the names Button1BackgroundColor through Button8BackgroundColor, which must
			// match the properties below.
			for (int i = 1; i <= 8; i++)
				RaisePropertyChanged($"Button{i}BackgroundColor");
			RaisePropertyChanged(nameof(AddSubText));
			(viewModel as CustomReviewViewModel)?.SelectionChanged();
		}

		/// <summary>
		/// Each of the eight slots has fixed property names for binding, and each Hit getter builds
		/// a new command tied to that slot's index.
		/// </summary>
		public string Button1Title => ButtonTitle(0);
		public bool Button1Visible => ButtonVisible(0);
		public ICommand Button1Hit => ButtonHit(0);
		public Color Button1BackgroundColor => ButtonBackgroundColor(0);
		public Color Button1Color => ButtonColor(0);
		public string Button2Title => ButtonTitle(1);
		public bool Button2Visible => ButtonVisible(1);
		public ICommand Button2Hit => ButtonHit(1);
		public Color Button2BackgroundColor => ButtonBackgroundColor(1);
		public Color Button2Color => ButtonColor(1);
		public string Button3Title => ButtonTitle(2);
		public bool Button3Visible => ButtonVisible(2);
		public ICommand Button3Hit => ButtonHit(2);
		public Color Button3BackgroundColor => ButtonBackgroundColor(2);
		public Color Button3Color => ButtonColor(2);
		public string Button4Title => ButtonTitle(3);
		public bool Button4Visible => ButtonVisible(3);
		public ICommand Button4Hit => ButtonHit(3);
		public Color Button4BackgroundColor => ButtonBackgroundColor(3);
		public Color Button4Color => ButtonColor(3);
		public string Button5Title => ButtonTitle(4);
		public bool Button5Visible => ButtonVisible(4);
		public ICommand Button5Hit => ButtonHit(4);
		public Color Button5BackgroundColor => ButtonBackgroundColor(4);
		public Color Button5Color => ButtonColor(4);
		public string Button6Title => ButtonTitle(5);
		public bool Button6Visible => ButtonVisible(5);
		public ICommand Button6Hit => ButtonHit(5);
		public Color Button6BackgroundColor => ButtonBackgroundColor(5);
		public Color Button6Color => ButtonColor(5);
		public string Button7Title => ButtonTitle(6);
		public bool Button7Visible => ButtonVisible(6);
		public ICommand Button7Hit => ButtonHit(6);
		public Color Button7BackgroundColor => ButtonBackgroundColor(6);
		public Color Button7Color => ButtonColor(6);
		public string Button8Title => ButtonTitle(7);
		public bool Button8Visible => ButtonVisible(7);
		public ICommand Button8Hit => ButtonHit(7);
		public Color Button8BackgroundColor => ButtonBackgroundColor(7);
		public Color Button8Color => ButtonColor(7);
	}
}
