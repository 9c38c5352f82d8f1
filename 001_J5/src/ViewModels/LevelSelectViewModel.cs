/*
 * Loads every level into rows for the level picker and chooses the page a tapped row opens. Tiers
 * with several levels fold into one synthetic JLPT row, while tier 0 and single-level tiers get
 * one row per level. A tap checks purchase status by position first, then tier rows, then
 * descriptions.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Extensions;
using J5.Model.SQLEntities;
using J5.Utilities;
using J5.Views;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class LevelSelectViewModel : ViewModel
	{
		LevelRowData selectedLevel;
		bool showBackButton;
		bool initializing = true;
		List<LevelRowData> tierRows = new List<LevelRowData>();

		public LevelSelectViewModel(INavigation navigation, bool showBackButton) : base(navigation)
		{
			this.showBackButton = showBackButton;
			LoadData().Forget();
		}

		public RangeObservableCollection<LevelRowData> RowDatas { get; } = new RangeObservableCollection<LevelRowData>();
		public LevelRowData SelectedLevel { get => selectedLevel; set => Set(ref selectedLevel, value); }
		public new bool ShowBackButton => showBackButton;

		public void LevelTapped(string title)
		{
			var row = RowDatas.FirstOrDefault(o => o.Title == title);
			if (row == null)
				return;
			SelectedLevel = row;

			Device.BeginInvokeOnMainThread(async () =>
			{
				await Navigation.PushAsync(PageForLevel(row), false).ConfigureAwait(false);
			});
		}

		Page PageForLevel(LevelRowData row)
		{
			// The purchase check uses the row's 1-based position in the list, not its level key.
			var levelNum = RowDatas.IndexOf(row) + 1;
			if (!IsBought(levelNum))
				return new PurchasesPage(levelNum);
			if (tierRows.Contains(row))
				return new SubLevelSelectPage(row.Level.tier, row.CircleBackgroundColor);
			// Levels with old data or a level description get the description page first.
			if (App.OldData || !string.IsNullOrEmpty(row.LvlDetailTitle))
				return new LevelDescriptionPage(row, row.JLPTLevel);
			return new LessonSelectPage(row.PK, row.JLPTLevel, row.CircleBackgroundColor);
		}

		/// <summary>
		/// Positions 4 to 7 need their purchase flag set to 1, and every other position counts as
		/// bought.
		/// </summary>
		static bool IsBought(int levelNum)
		{
			switch (levelNum)
			{
				case 4: return DB.Settings.PURCH4 == 1;
				case 5: return DB.Settings.PURCH5 == 1;
				case 6: return DB.Settings.PURCH6 == 1;
				case 7: return DB.Settings.PURCH7 == 1;
				default: return true;
			}
		}

		async Task LoadData()
		{
			var rows = new List<LevelRowData>();
			foreach (var tier in (await DB.GetAllLevels().ConfigureAwait(false)).GroupBy(o => o.tier))
			{
				var levels = tier.ToList();
				if (tier.Key == 0 || levels.Count == 1)
				{
					// The color comes from the running row count, so it depends on the row's
					// position.
					levels.ForEach(o => rows.Add(new LevelRowData(o, Theme.ColorForLevel(rows.Count + 1))));
					continue;
				}

				var tierLevel = new L
				{
					tier = tier.Key,
					title = $"JLPT N{6 - tier.Key}",
					detailTitle = $"{levels.Count} levels",
					iconChar = levels.First().iconChar,
					fontType = levels.First().fontType
				};
				// The synthetic row takes the tier's first level's icon and font, and tier 1 is
				// titled N5.
				var tierRow = new LevelRowData(tierLevel, Theme.ColorForLevel(rows.Count + 1));
				tierRows.Add(tierRow);
				rows.Add(tierRow);
			}

			Device.BeginInvokeOnMainThread(() =>
			{
				RowDatas.AddRange(rows);
			});
		}

		public void Rotated()
		{
			var copy = RowDatas.ToList();
			// The first call only clears the flag. Later calls re-add the same rows so that bound
			// views re-read the size properties, which are computed from the current screen
			// dimensions.
			if (initializing || copy.Count == 0)
			{
				initializing = false;
				return;
			}

			Device.BeginInvokeOnMainThread(() =>
			{
				RowDatas.Clear();
				RowDatas.AddRange(copy);
			});
		}
	}
}
