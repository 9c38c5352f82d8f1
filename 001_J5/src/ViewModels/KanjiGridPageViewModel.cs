/*
 * Drives a kanji grid page. A background task started in the constructor builds the learned kanji
 * from words flagged FIRSTSINGLEKJ whose progress id is among the learned progress records. The
 * level buttons and the search field hand off to the page, which loads or filters its grid and
 * asks IsLearned for each kanji.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Helpers;
using J5.Views;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class KanjiGridPageViewModel : ViewModel
	{
		readonly KanjiGridPage page;
		readonly Task<List<string>> learnedKanji;
		string searchString;

		public KanjiGridPageViewModel(INavigation navigation, KanjiGridPage page, int jumpToLevel) : base(navigation)
		{
			this.page = page;
			learnedKanji = Task.Run(async () =>
			{
				var learnedProgIds = (await DB.GetLearnedProgs().ConfigureAwait(false)).Select(o => o.id).ToList();
				var words = await DB.GetWords().ConfigureAwait(false);
				// Each entry is the word's kanji text passed through
				// KanaHelper.StringWithoutKanas, with null text treated as empty.
				return words.Where(o => o.FIRSTSINGLEKJ == 1 && learnedProgIds.Contains(o.PROG))
							.Select(o => KanaHelper.StringWithoutKanas(o.KJ ?? ""))
							.ToList();
			});
		}

		public string SearchString
		{
			get => searchString;
			set => Set(ref searchString, value);
		}

		public ICommand N5ButtonHit => new Command(() => LoadLevel(5));
		public ICommand N4ButtonHit => new Command(() => LoadLevel(4));
		public ICommand N3ButtonHit => new Command(() => LoadLevel(3));
		public ICommand N2ButtonHit => new Command(() => LoadLevel(2));
		public ICommand N1ButtonHit => new Command(() => LoadLevel(1));

		public bool IsLearned(string kj)
		{
			// Waits for the load task if it is still running, then matches the whole string
			// exactly.
			return learnedKanji.Result.Contains(kj);
		}

		public void SearchEntryCompleted()
		{
			page.LoadWithFilter(SearchString ?? "");
		}

		void LoadLevel(int lvl)
		{
			Task.Run(() => page.LoadLevelData(lvl));
		}
	}
}
