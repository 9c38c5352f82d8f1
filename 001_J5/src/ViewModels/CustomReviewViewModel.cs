/*
 * Lets the user pick kanji from learned words and start a quiz over words that contain them.
 * LoadData works on a background task: it filters learned words by search text, gathers the
 * distinct non-kana characters of their KJ, splits them into rows of eight, then swaps the rows
 * and learnedWords in on the main thread. Selection changes toggle the start button, and the start
 * command builds a QuizViewModel from learned words containing any selected kanji.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Extensions;
using J5.Helpers;
using J5.Model.SQLEntities;
using J5.Views;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class CustomReviewViewModel : ViewModel
	{
		string searchString;
		bool isStartReviewButtonVisible;
		List<W> learnedWords = new List<W>();

		public CustomReviewViewModel(INavigation navigation) : base(navigation)
		{
			// A null filter loads every learned word.
			LoadData(null);
		}

		public RangeObservableCollection<KanjiListRowData> RowDatas { get; } = new RangeObservableCollection<KanjiListRowData>();

		public string SearchString
		{
			get => searchString;
			set => Set(ref searchString, value);
		}

		public bool IsStartReviewButtonVisible
		{
			get => isStartReviewButtonVisible;
			set => Set(ref isStartReviewButtonVisible, value);
		}

		public ICommand StartReviewButtonHit => new Command(async () =>
		{
			var selectedKanji = RowDatas.SelectMany(o => o.SelectedKanji).ToList();
			// A word qualifies if its KJ contains any selected kanji; a null KJ is treated as
			// empty.
			var words = learnedWords.Where(o => selectedKanji.Any(k => (o.KJ ?? "").Contains(k))).ToList();
			await Navigation.PushAsync(new QuizPage(new QuizViewModel(this, Navigation, words)), false).ConfigureAwait(false);
		});

		public void SearchEntryCompleted()
		{
			LoadData(SearchString);
		}

		public void SelectionChanged()
		{
			// Shown when at least one row has a selected kanji.
			IsStartReviewButtonVisible = RowDatas.Any(o => o.SelectedKanji.Count > 0);
		}

		public void LoadData(string filter)
		{
			Task.Run(async () =>
			{
				var words = await DB.GetLearnedWords().ConfigureAwait(false);
				var learnedProgs = (await DB.GetLearnedProgs().ConfigureAwait(false)).Cast<Prog>().ToList();
				// A word passes with no filter, when KJ or KShow contains the filter
				// case-sensitively, or when ENG contains it ignoring case; the characters left in
				// KJ after StringWithoutKanas are kept, one string each, without duplicates.
				var kanji = words.Where(o => string.IsNullOrEmpty(filter) || (o.KJ ?? "").Contains(filter) || (o.KShow ?? "").Contains(filter) || (o.ENG ?? "").Contains(filter, StringComparison.OrdinalIgnoreCase))
								 .SelectMany(o => KanaHelper.StringWithoutKanas(o.KJ ?? "").Select(c => c.ToString()))
								 .Distinct().ToList();
				var rows = new List<KanjiListRowData>();
				// Chunks of eight, e.g. 19 kanji give rows of 8, 8 and 3; each row also gets the
				// full word and prog lists.
				for (int i = 0; i < kanji.Count; i += 8)
					rows.Add(new KanjiListRowData(this, kanji.Skip(i).Take(8).ToList(), words, learnedProgs));

				// learnedWords is replaced together with the bound rows on the main thread, so the
				// start command matches what is shown; the button is hidden after every reload.
				Device.BeginInvokeOnMainThread(() =>
				{
					learnedWords = words;
					RowDatas.Clear();
					RowDatas.AddRange(rows);
					IsStartReviewButtonVisible = false;
				});
			});
		}
	}
}
