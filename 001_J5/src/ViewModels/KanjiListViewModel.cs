/*
 * Builds the JLPT kanji list on a background task. It loads all words and learned progress
 * records, makes five title rows for N5 down to N1, and has KanjiListMaker lay out the kanji rows.
 * On the main thread it stores the words, fills RowDatas and scrolls to the requested level's
 * title. Search and kanji taps work only against the loaded data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Extensions;
using J5.Model.SQLEntities;
using J5.Views;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class KanjiListViewModel : ViewModel
	{
		readonly KanjiListPage page;
		List<W> words = new List<W>();
		string searchString;
		KanjiListRowData selectedLesson;

		public KanjiListViewModel(INavigation navigation, KanjiListPage page, int jumpToLevel) : base(navigation)
		{
			this.page = page;
			Task.Run(async () =>
			{
				var allWords = await DB.GetWords().ConfigureAwait(false);
				var firstSingleKjWords = allWords.Where(o => o.FIRSTSINGLEKJ == 1).ToList();
				var learnedProgs = (await DB.GetLearnedProgs().ConfigureAwait(false)).Cast<Prog>().ToList();
				var titleRows = Enumerable.Range(0, 5)
										  .Select(o => new KanjiListRowData(this, new List<string>(), firstSingleKjWords, learnedProgs) { Title = $"JLPT N{5 - o}" })
										  .ToList();
				var rows = KanjiListMaker.GetRows(this, titleRows, firstSingleKjWords, learnedProgs);

				Device.BeginInvokeOnMainThread(() =>
				{
					words = allWords;
					RowDatas.AddRange(rows);
					// The titles run N5 to N1 by index, so level 3 maps to index 2, which is N3. A
					// level outside 1 to 5 gives null.
					page.ScrollToRow(titleRows.ElementAtOrDefault(5 - jumpToLevel));
				});
			});
		}

		public RangeObservableCollection<KanjiListRowData> RowDatas { get; } = new RangeObservableCollection<KanjiListRowData>();

		public string SearchString
		{
			get => searchString;
			set => Set(ref searchString, value);
		}

		public KanjiListRowData SelectedLesson
		{
			get => selectedLesson;
			set => Set(ref selectedLesson, value);
		}

		public void SearchEntryCompleted()
		{
			if (string.IsNullOrEmpty(SearchString))
				return;

			// Joins the kanji of every word whose English contains the search text, ignoring case,
			// into one string.
			var wordKanji = string.Concat(words.Where(o => (o.ENG ?? "").Contains(SearchString, StringComparison.OrdinalIgnoreCase)).Select(o => o.KJ));
			// A kanji typed directly into the search wins, and otherwise the first row holding a
			// kanji from a matching word is used.
			page.ScrollToRow(RowDatas.FirstOrDefault(o => o.Kanji.Any(SearchString.Contains))
							 ?? RowDatas.FirstOrDefault(o => o.Kanji.Any(wordKanji.Contains)));
		}

		public void KanjiTapped(string kj)
		{
			Device.BeginInvokeOnMainThread(async () =>
			{
				await Navigation.PushAsync(new KanjiDetailsPage(kj), false).ConfigureAwait(false);
			});
		}
	}
}
