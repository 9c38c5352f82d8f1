/*
 * Backs one level's lesson list and its review buttons. Two fire-and-forget loads start in the
 * constructor and can be rerun through the public Check methods. One marks each lesson group as
 * Learned, Ready to learn or blank, and the other gathers past-due words and checks for learned
 * words. Both work off the UI thread and apply their results on the main thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Color = System.Drawing.Color;
using J5.Extensions;
using J5.Model.SQLEntities;
using J5.Utilities;
using J5.Views;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class LessonSelectViewModel : ViewModel
	{
		int levelPk;
		int jlpt;
		Color levelColor;
		LessonRowData selectedLesson;
		bool isListVisible;
		bool isReviewPastDueButtonVisible;
		bool hasLearnedWords;
		List<W> pastDueWords = new List<W>();

		public LessonSelectViewModel(INavigation navigation, int levelPk, int jlpt, Color levelColor) : base(navigation)
		{
			this.levelPk = levelPk;
			this.jlpt = jlpt;
			this.levelColor = levelColor;
			CheckProgressDataFireAndForget();
			CheckReviewStatusFireAndForget();
		}

		/// <summary>
		/// Set by the view and called after each lesson load with the first unlearned lesson, or
		/// with null when every lesson is learned.
		/// </summary>
		public Action<ScrollToLessonRowEventArgs> OnScrollToRow { get; set; }

		public RangeObservableCollection<LessonRowData> RowDatas { get; } = new RangeObservableCollection<LessonRowData>();

		public LessonRowData SelectedLesson
		{
			get => selectedLesson;
			set => Set(ref selectedLesson, value);
		}

		public bool IsListVisible
		{
			get => isListVisible;
			set => Set(ref isListVisible, value);
		}

		public bool IsReviewPastDueButtonVisible
		{
			get => isReviewPastDueButtonVisible;
			set
			{
				Set(ref isReviewPastDueButtonVisible, value);
				RaisePropertyChanged(nameof(SecondButtonRowHeight));
			}
		}

		/// <summary>
		/// Collapses the second button row to zero height when nothing is past due.
		/// </summary>
		public double SecondButtonRowHeight => IsReviewPastDueButtonVisible ? 42 : 0;

		public bool IsCustomReviewButtonVisible => hasLearnedWords;

		public bool EndlessModeButtonVisible => hasLearnedWords;

		public bool IsKanjiListButtonVisible => jlpt > 0;

		public void LessonTapped(string detailTitle)
		{
			// Rows are matched by detail title, so duplicates resolve to the first match and an
			// unknown title does nothing.
			var row = RowDatas.FirstOrDefault(o => o.detailTitle == detailTitle);
			if (row == null)
				return;

			Device.BeginInvokeOnMainThread(async () =>
			{
				await Navigation.PushAsync(new QuizPage(new QuizViewModel(this, Navigation, row.Group.pk)), false).ConfigureAwait(false);
			});
		}

		public ICommand ReviewPastDueHit => new Command(async () =>
		{
			await Navigation.PushAsync(new QuizPage(new QuizViewModel(this, Navigation, pastDueWords, false)), false).ConfigureAwait(false);
		});

		public ICommand EndlessModeButtonHit => new Command(async () =>
		{
			await Navigation.PushAsync(new QuizPage(new QuizViewModel(this, Navigation)), false).ConfigureAwait(false);
		});

		public ICommand CustomReviewHit => new Command(async () =>
		{
			await Navigation.PushAsync(new CustomReviewPage(), false).ConfigureAwait(false);
		});

		public ICommand KanjiListButtonHit => new Command(async () =>
		{
			await Navigation.PushAsync(new KanjiGridPage(jlpt), false).ConfigureAwait(false);
		});

		public ICommand SettingsButtonHit => new Command(async () =>
		{
			await Navigation.PushAsync(new SettingsPage(string.Empty), false).ConfigureAwait(false);
		});

		public void CheckProgressDataFireAndForget()
		{
			LoadLessons().Forget();
		}

		public void CheckReviewStatusFireAndForget()
		{
			LoadReviewStatus().Forget();
		}

		async Task LoadLessons()
		{
			var groups = await DB.GetGroupsForLevelPk(levelPk).ConfigureAwait(false);
			var progs = (await DB.GetProgs().ConfigureAwait(false)).ToDictionary(o => o.id);
			var rows = new List<LessonRowData>();
			LessonRowData readyToLearnLesson = null;

			foreach (var group in groups.OrderBy(o => o.sortOrder))
			{
				// Every group contributes its words' progress ids. Kana and grammar groups also
				// add ids from those tables, with 0 for a missing grammar row.
				var progIds = (await DB.GetWords(group.pk).ConfigureAwait(false)).Select(o => o.PROG).ToList();
				if (group.gType == "kana")
					progIds.AddRange((await DB.GetKanas(group.pk).ConfigureAwait(false)).Select(o => o.PROG));
				if (group.gType == "gram")
					progIds.Add((await DB.GetGrammar(group.gr).ConfigureAwait(false))?.prog ?? 0);

				// A lesson is learned only with at least one id and every id having a record whose
				// two level counters sum above zero, so an empty group is never learned.
				var learned = progIds.Count > 0 && progIds.All(o => progs.TryGetValue(o, out var prog) && prog.ETOK_LEVEL + prog.KTOE_LEVEL > 0);
				LessonRowData row;
				// Only the first unlearned lesson in sort order is Ready to learn, giving for
				// example Learned, Learned, Ready, blank, blank.
				if (learned)
					row = new LessonRowData(group, levelColor, "Learned", Theme.AffirmativeButtonColor);
				else if (readyToLearnLesson == null)
					row = readyToLearnLesson = new LessonRowData(group, levelColor, "Ready to learn", Theme.FlatOrange);
				else
					row = new LessonRowData(group, Theme.ButtonBackgroundColor, "", Theme.ButtonBackgroundColor);
				rows.Add(row);
			}

			Device.BeginInvokeOnMainThread(() =>
			{
				// Clearing first makes a rerun replace the rows instead of appending to them.
				RowDatas.Clear();
				RowDatas.AddRange(rows);
				IsListVisible = true;
				OnScrollToRow?.Invoke(new ScrollToLessonRowEventArgs(readyToLearnLesson));
			});
		}

		async Task LoadReviewStatus()
		{
			var words = new List<W>();
			// Each past-due progress record is mapped to its word, and records with no word are
			// dropped.
			foreach (var prog in await DB.GetPastDueProgs(new DateTime(2000, 1, 1), DateTime.Now).ConfigureAwait(false))
			{
				var word = await DB.GetWord(prog.id).ConfigureAwait(false);
				if (word != null)
					words.Add(word);
			}
			var learnedWords = await DB.GetLearnedWords().ConfigureAwait(false);

			Device.BeginInvokeOnMainThread(() =>
			{
				// Kept for ReviewPastDueHit, which quizzes exactly these words.
				pastDueWords = words;
				hasLearnedWords = learnedWords.Count > 0;
				IsReviewPastDueButtonVisible = words.Count > 0;
				// These properties are derived from hasLearnedWords and have no setters, so they
				// need explicit notifications.
				RaisePropertyChanged(nameof(IsCustomReviewButtonVisible));
				RaisePropertyChanged(nameof(EndlessModeButtonVisible));
			});
		}
	}
}
