/*
 * One row of the charts list: title, level as text, a text color greyed when the level is above
 * the user's current level, and a factory that builds a new chart page on each MakeChart call.
 */
using System;
using Color = System.Drawing.Color;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class ChartListRow
	{
		readonly Func<Page> makeChart;

		public ChartListRow(string title, int level, int currentLevel, Func<Page> makeChart)
		{
			Title = title;
			Level = level.ToString();
			// E.g. level 3 with currentLevel 2 gets the grey-blue tint; level 2 or lower gets
			// white.
			TextColor = level > currentLevel ? Color.FromArgb(134, 151, 173) : Color.White;
			this.makeChart = makeChart;
		}

		public string Title { get; }
		public string Level { get; }
		public Color TextColor { get; }

		public Page MakeChart() => makeChart();
	}
}
