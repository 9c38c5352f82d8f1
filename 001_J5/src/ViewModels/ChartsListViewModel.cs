/*
 * Backs the charts list: builds a fixed set of rows (kana, numbers, three verb charts) coloured by
 * the given level, and on selection pushes the chosen row's chart page and clears the selection.
 */
using System.Collections.Generic;
using J5.Views.Charts;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class ChartsListViewModel : ViewModel
	{
		ChartListRow selectedChartRow;

		public ChartsListViewModel(INavigation navigation, int level) : base(navigation)
		{
			// Rows above the current level are only coloured differently; every row can still be
			// opened.
			RowDatas = new List<ChartListRow>
			{
				new ChartListRow("Hiragana", 1, level, () => new KanaChart(true)),
				new ChartListRow("Katakana", 2, level, () => new KanaChart(false)),
				new ChartListRow("Numbers", 3, level, () => new NumbersChart()),
				new ChartListRow("Verbs - Long Form", 3, level, () => new LongFormChart()),
				new ChartListRow("Verbs - Short Form", 3, level, () => new ShortFormChart()),
				new ChartListRow("Verbs - て Form", 3, level, () => new TFormChart()),
			};
		}

		public List<ChartListRow> RowDatas { get; }

		public bool IsListVisible => true;

		public ChartListRow SelectedChartRow
		{
			get => selectedChartRow;
			set
			{
				Set(ref selectedChartRow, value);
				if (value == null)
					return;

				// Setting null re-enters this setter and stops at the null check; the list is left
				// with no selection, so tapping the same row later is a change again.
				SelectedChartRow = null;
				// value still holds the chosen row, so its page is built here; each push creates a
				// new page, without animation.
				Device.BeginInvokeOnMainThread(async () =>
				{
					await Navigation.PushAsync(value.MakeChart(), false).ConfigureAwait(false);
				});
			}
		}
	}
}
