/*
 * Builds a scrollable grid of kanji buttons grouped under JLPT level titles inside
 * GridAbsoluteLayoutView. The constructor starts a background load of one level. A filter string
 * instead rebuilds all five levels, from N5 to N1. Characters come from DB words: each distinct
 * non-kana character is kept in the order it is first seen. DisplayList positions the title label
 * and buttons for one level and returns its height. MakeListView wraps each level in its own
 * AbsoluteLayout, placed at a running Y offset and added on the main thread. Every position is
 * computed from the width that WaitTillWidthAndHeightSet stores before any layout math runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using J5.ViewModels;
using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class KanjiGridPage : ContentPage
	{
		/// <summary>
		/// A value of -1 means the size is not yet known; the code waits until the layout reports a
		/// real size, and all row counts and x positions are derived from width.
		/// </summary>
		double width = -1;
		double height = -1;

		/// <summary>
		/// addLevelTitleLabel appends to this list in call order, and MakeListView reads it back by
		/// position, so the order of the DisplayList calls decides which title each level gets.
		/// </summary>
		List<Label> labelsToAdd = new List<Label>();
		List<Button> n5ButtonsToAdd = new List<Button>();
		List<Button> n4ButtonsToAdd = new List<Button>();
		List<Button> n3ButtonsToAdd = new List<Button>();
		List<Button> n2ButtonsToAdd = new List<Button>();
		List<Button> n1ButtonsToAdd = new List<Button>();

		/// <summary>
		/// Set while a filtered build runs, so a second filter that arrives during a build is
		/// dropped rather than queued.
		/// </summary>
		bool loading = false;
		int jumpToLevel = 0;

		KanjiGridPageViewModel kanjiGridViewModel;

		public KanjiGridPage(int jumpToLevel)
		{
			// A level of -1 is mapped to 5 before it reaches the view model and the loader.
			if (jumpToLevel == -1)
				jumpToLevel = 5;

			InitializeComponent();

			NavigationPage.SetHasNavigationBar(this, false);

			kanjiGridViewModel = new KanjiGridPageViewModel(this.Navigation, this, jumpToLevel);

			BindingContext = kanjiGridViewModel;

			this.jumpToLevel = jumpToLevel;
			// Loading runs off the UI thread; LoadLevelData routes every change to the view
			// through BeginInvokeOnMainThread.
			Task.Run(async () =>
			{
				await LoadLevelData(jumpToLevel);
			});
		}

		public void ScrollToRow(KanjiListRowData scrollToRow)
		{
		}

		void Entry_Completed(System.Object sender, System.EventArgs e)
		{
			if (kanjiGridViewModel != null)
				kanjiGridViewModel.SearchEntryCompleted();
		}

		/// <summary>
		/// An empty filter leaves the current grid unchanged, because LoadGrid returns early for
		/// it.
		/// </summary>
		public void LoadWithFilter(string filter)
		{
			LoadGrid(filter);
		}

		public async Task LoadLevelData(int lvl)
		{
			await WaitTillWidthAndHeightSet().ConfigureAwait(false);
			List<string> kjsForLevel = await GetDataKanjisForLevel(lvl);

			// The Clear is queued to the main thread, but labelsToAdd is cleared right away, so
			// the single new title lands at index 0, which the MakeListView call below reads.
			Device.BeginInvokeOnMainThread(() => GridAbsoluteLayoutView.Children.Clear());
			labelsToAdd.Clear();

			int buttonSize = 41;
			// For example, width 400 gives 400 % 41 = 31 and a padding of 15.5; countPerRow is 9,
			// so 9 buttons use 369 units with 15.5 left on each side.
			double xPadding = ((width % buttonSize) / 2);
			int countPerRow = (int)Math.Floor(width / buttonSize);

			List<Button> buttons = new List<Button>();
			double levelHeight = DisplayList(lvl, kjsForLevel, buttonSize, xPadding, countPerRow, buttons);

			var levelView = MakeListView(0, levelHeight, 0, buttons);

			Device.BeginInvokeOnMainThread(() =>
			{
				GridAbsoluteLayoutView.Children.Add(levelView);
			});
		}

		private void LoadGrid(string filterString)
		{
			// Only the exact empty string is rejected. A null filter goes on, and
			// GetDataKanjisForLevels then returns every level unfiltered.
			if (filterString == "")
				return;

			Task.Run(async () =>
			{
				await WaitTillWidthAndHeightSet().ConfigureAwait(false);

				if (!loading)
				{
					loading = true;

					// The lists come back ordered from N5 to N1, so index 0 holds level 5.
					List<List<string>> kanjisForLevels = await GetDataKanjisForLevels(filterString).ConfigureAwait(false);

					Device.BeginInvokeOnMainThread(() => GridAbsoluteLayoutView.Children.Clear());
					labelsToAdd.Clear();
					n5ButtonsToAdd.Clear();
					n4ButtonsToAdd.Clear();
					n3ButtonsToAdd.Clear();
					n2ButtonsToAdd.Clear();
					n1ButtonsToAdd.Clear();

					int buttonSize = 41;
					double xPadding = ((width % buttonSize) / 2);
					int countPerRow = (int)Math.Floor(width / buttonSize);

					// Each call appends one title, so labelsToAdd indexes 0 to 4 line up with N5
					// to N1 and with the labelIndex values passed to MakeListView.
					double n5Height = DisplayList(5,kanjisForLevels [0], buttonSize, xPadding, countPerRow, n5ButtonsToAdd);
					double n4Height = DisplayList(4,kanjisForLevels [1], buttonSize, xPadding, countPerRow, n4ButtonsToAdd);
					double n3Height = DisplayList(3,kanjisForLevels [2], buttonSize, xPadding, countPerRow, n3ButtonsToAdd);
					double n2Height = DisplayList(2,kanjisForLevels [3], buttonSize, xPadding, countPerRow, n2ButtonsToAdd);
					double n1Height = DisplayList(1,kanjisForLevels [4], buttonSize, xPadding, countPerRow, n1ButtonsToAdd);

					// Gives the last level 300 extra units of room; the spacer height below
					// includes this padding.
					n1Height += 300;

					// The levels are stacked, and each start is the sum of the heights above it:
					// heights 200 and 150 put N4 at 200 and N3 at 350.
					double n5Start = 0;
					double n4Start = n5Height;
					double n3Start = n4Start + n4Height;
					double n2Start = n3Start + n3Height;
					double n1Start = n2Start + n2Height;

					List<AbsoluteLayout> absoluteViews = new List<AbsoluteLayout>();

					absoluteViews.Add(MakeListView(n5Start, n5Height, 0, n5ButtonsToAdd));
					absoluteViews.Add(MakeListView(n4Start, n4Height, 1, n4ButtonsToAdd));
					absoluteViews.Add(MakeListView(n3Start, n3Height, 2, n3ButtonsToAdd));
					absoluteViews.Add(MakeListView(n2Start, n2Height, 3, n2ButtonsToAdd));
					absoluteViews.Add(MakeListView(n1Start, n1Height, 4, n1ButtonsToAdd));

					Device.BeginInvokeOnMainThread(() =>
						{
							// The spacer spans from 0 to the bottom of N1, so the layout covers
							// the full stacked height.
							addSpacer(n1Start + n1Height);
						});

					int count=10;
					while (absoluteViews.Count<5)
					{
						await Task.Delay(10);
						System.Console.WriteLine($"ms: {count}  count: {absoluteViews.Count}");
						count+=10;
					}

					// Each level is added on the main thread, and this task polls a flag until
					// that add has run, so levels appear one at a time from N5 to N1. The last add
					// is not awaited, so loading clears once it is queued.
					bool list1Done = false;
					Device.BeginInvokeOnMainThread(() =>
					{
						GridAbsoluteLayoutView.Children.Add(absoluteViews[0]);
						list1Done = true;
					});

					while (!list1Done)
						await Task.Delay(10).ConfigureAwait(false);

					bool list2Done = false;
					Device.BeginInvokeOnMainThread(() =>
					{
						GridAbsoluteLayoutView.Children.Add(absoluteViews[1]);
						list2Done = true;
					});

					while (!list2Done)
						await Task.Delay(10).ConfigureAwait(false);

					bool list3Done = false;
					Device.BeginInvokeOnMainThread(() =>
					{
						GridAbsoluteLayoutView.Children.Add(absoluteViews[2]);
						list3Done = true;
					});
					while (!list3Done)
						await Task.Delay(100).ConfigureAwait(false);

					await Task.Delay(10).ConfigureAwait(false);
					bool list4Done = false;
					Device.BeginInvokeOnMainThread(() =>
					{
						GridAbsoluteLayoutView.Children.Add(absoluteViews[3]);
						list4Done = true;
					});
					while (!list4Done)
						await Task.Delay(100).ConfigureAwait(false);

					await Task.Delay(10).ConfigureAwait(false);
					Device.BeginInvokeOnMainThread(() =>
					{
						GridAbsoluteLayoutView.Children.Add(absoluteViews[4]);
					});


					loading = false;
				}
			});
		}

		/// <summary>
		/// yEnd is used as the section height, not as an end coordinate. The children keep
		/// positions relative to the section, because DisplayList lays each level out from y 0.
		/// </summary>
		AbsoluteLayout MakeListView(double yStart, double yEnd, int labelIndex, List<Button> buttonList)
		{
			System.Console.WriteLine($"{labelIndex}: {yStart} to {yEnd}");
			
			AbsoluteLayout newLevel = new AbsoluteLayout();


			newLevel.Children.Add(labelsToAdd[labelIndex]);

			buttonList.ForEach(o =>
				{
					newLevel.Children.Add(o);
				});


			AbsoluteLayout.SetLayoutBounds(newLevel,
				new Rectangle(0, yStart, width, yEnd));

			return newLevel;
		}

		/// <summary>
		/// Lays out one level from y 0 and returns its height. With 9 per row, 20 characters give
		/// rows at 30, 71 and 112, and the height is 112 + 61.5 = 173.5.
		/// </summary>
		double DisplayList(int jlptId, List<string> chars, int buttonSize, double xPadding, int countPerRow, List<Button> buttonList)
		{
			double currentY = addLevelTitleLabel(jlptId, 0);

			if (chars.Count > 0)
			{
				double currentX = (double)xPadding;
				int currentCountInRow = 0;

				chars.ForEach((o) =>
				{
					// addCharButton returns the next x truncated to an int, so a padding of 15.5
					// puts the second button at 56 rather than 56.5.
					currentX = addCharButton(o, buttonSize, currentX, currentY, buttonList);

					currentCountInRow++;
					// If width is under 41, countPerRow is 0 and never matches, so every button
					// stays on one row.
					if (countPerRow == currentCountInRow)
					{
						currentY += buttonSize;
						currentCountInRow = 0;
						currentX = (double)xPadding;
					}
				});

				// When the last row was exactly full, the row step taken after it is undone. With
				// 18 characters at 9 per row, y falls from 112 back to 71, giving a height of
				// 132.5.
				if (currentCountInRow == 0)
					currentY -= buttonSize;
			}
			else
				currentY += (buttonSize *2);

			currentY += (buttonSize*1.5);

			return currentY;
		}

		/// <summary>
		/// Changes GridAbsoluteLayoutView directly, so callers invoke it on the main thread.
		/// </summary>
		void addSpacer(double yHeight)
		{
			Label newSpacer = new Label();
			newSpacer.Text = " ";
			newSpacer.TextColor = Color.LightSlateGray;
			AbsoluteLayout.SetLayoutBounds(newSpacer,
				new Rectangle(0, 0, width, yHeight));

			GridAbsoluteLayoutView.Children.Add(newSpacer);
		}

		/// <summary>
		/// Returns the y just below the 30-unit title, where the first row of buttons starts.
		/// </summary>
		double addLevelTitleLabel(int jlptNum, double y)
		{
			Label newLabelLevel = new Label();
			newLabelLevel.Text = $"JLPT N{jlptNum}";
			newLabelLevel.TextColor = Color.LightSlateGray;
			newLabelLevel.FontSize = 24;
			int labelHeight = 30;
			AbsoluteLayout.SetLayoutBounds(newLabelLevel,
				new Rectangle((double)20, (double)y, width, (double)labelHeight));

			labelsToAdd.Add(newLabelLevel);

			return (y + labelHeight);
		}

		/// <summary>
		/// The text color reflects whether the view model reports the character as learned when the
		/// button is created. A tap opens the details page for that character.
		/// </summary>
		int addCharButton(string charString, int buttonSize, double x, double y, List<Button> buttonList)
		{
			Button newButton = new Button();
			newButton.Text = charString;
			newButton.FontSize = 34;
			newButton.FontFamily = App.KanjiFont;
			newButton.TextColor = kanjiGridViewModel.IsLearned(charString) ? Color.White : Color.DarkGray;
			newButton.Clicked += async (sender, e) => await PushKanjiDetails(charString).ConfigureAwait(false);

			AbsoluteLayout.SetLayoutBounds(newButton,
				new Rectangle(x, y, buttonSize, buttonSize));

			buttonList.Add(newButton);

			return (int)(x+buttonSize);
		}

		/// <summary>
		/// Xamarin reports -1 for Width and Height until the view has been laid out, so the loop
		/// repeats until both are real.
		/// </summary>
		async Task WaitTillWidthAndHeightSet()
		{
			width = GridAbsoluteLayoutView.Width;
			height = GridAbsoluteLayoutView.Height;
			
			while (width==-1 || height==-1)
			{
				width = GridAbsoluteLayoutView.Width;
				height = GridAbsoluteLayoutView.Height;
			}
		}

		/// <summary>
		/// Matches whole words only: the search "eat" matches "eat", "eat food", "to eat" and "i
		/// eat now", but not "great". The caller lowercases the search, and the English text is
		/// lowercased here.
		/// </summary>
		bool PassesEnglishFilter(string searchString, string givenEnglish)
		{
			if (string.IsNullOrEmpty(searchString))
				return true;

			givenEnglish = givenEnglish.ToLower();

			if (givenEnglish == (searchString) ||
			givenEnglish.StartsWith(searchString + " ") ||
			givenEnglish.Contains(" " + searchString + " ") ||
			givenEnglish.EndsWith(" " + searchString))
			{
				return true;
			}

			return false;
		}

		bool PassesSearchKanjiFilter(string searchString, string kjCharString)
		{
			if (string.IsNullOrEmpty(searchString))
				return true;

			// A one-character search that KanaHelper treats as a single-kanji word keeps only that
			// exact character; any other search passes every character.
			if (searchString.Length==1 && KanaHelper.IsSingleKjWord(searchString) && kjCharString!=searchString)
				return false;


			return true;
		}

		public async Task PushKanjiDetails(string kj)
		{
			W sampleWord = await DB.GetWord("今月", "こん.げつ").ConfigureAwait(false);
			if (sampleWord != null || App.Debug)
			{
				Device.BeginInvokeOnMainThread(async () =>
				{
					await Navigation.PushAsync(new KanjiDetailsPage(kj), false).ConfigureAwait(false);
				});
			}
		}

		/// <summary>
		/// kjList is shared across the loop from level 5 down to 1, so a character is listed only
		/// under the first level in which it occurs.
		/// </summary>
		async Task<List<List<string>>> GetDataKanjisForLevels(string searchString)
		{
			List<List<string>> returnListOfLists = new List<List<string>>();

			List<W> firstKjWords = (await DB.GetWords().ConfigureAwait(false)).Where(o => o.FIRSTSINGLEKJ == 1).ToList();

			List<LearnedProg> learnedProgs = await DB.GetLearnedProgs().ConfigureAwait(false);

			string kjList = "";
			List<string> currentList = new List<string>();
			for (int i = 5; i >= 1; i--)
			{
				int thisLevelCount = 0;
				List<W> wordsForLevel = await DB.GetAllWordsForJLPTLevel(i).ConfigureAwait(false);

				if (!string.IsNullOrEmpty(searchString))
				{
					string useSearchString = searchString.ToLower();

					// A word is kept if its English matches a whole word, or if its KJ or KShow
					// text contains the lowercased search.
					wordsForLevel = wordsForLevel.Where(o =>
						PassesEnglishFilter(useSearchString, o.ENG) ||
							((o.KJ != null) && o.KJ.Contains(useSearchString)) ||
							((o.KShow != null) && o.KShow.Contains(useSearchString)))
									.ToList();
				}

				for (int countInFile = 0; countInFile < wordsForLevel.Count; countInFile++)
				{
					List<char> kjCharList = wordsForLevel[countInFile].KJ.ToCharArray().ToList();
					for (int k = 0; k < kjCharList.Count; k++)
					{
						char thisChar = kjCharList[k];
						// A character is added only if it is new across all levels, is not kana,
						// and passes the kanji filter.
						if (!kjList.Contains(thisChar) && !thisChar.IsKana() && PassesSearchKanjiFilter(searchString, thisChar.ToString()))
						{
							kjList += thisChar;
							thisLevelCount++;

							currentList.Add(thisChar.ToString());
						}
					}
				}

				returnListOfLists.Add(currentList);
				currentList = new List<string>();
			}

			return returnListOfLists;
		}

		/// <summary>
		/// Same extraction for a single level with no filter; duplicates are removed only within
		/// that level.
		/// </summary>
		async Task<List<string>> GetDataKanjisForLevel(int lvl)
		{
			string kjList = "";
			int thisLevelCount = 0;
			List<string> returnList = new List<string>();

			List<W> wordsForLevel = await DB.GetAllWordsForJLPTLevel(lvl).ConfigureAwait(false);

			for (int countInFile = 0; countInFile < wordsForLevel.Count; countInFile++)
			{
				List<char> kjCharList = wordsForLevel[countInFile].KJ.ToCharArray().ToList();
				for (int k = 0; k < kjCharList.Count; k++)
				{
					char thisChar = kjCharList[k];
					if (!kjList.Contains(thisChar) && !thisChar.IsKana())
					{
						kjList += thisChar;
						thisLevelCount++;
						returnList.Add(thisChar.ToString());
					}
				}
			}

			return returnList;
		}
	}
}
