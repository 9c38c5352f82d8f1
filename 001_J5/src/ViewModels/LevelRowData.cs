/*
 * Wraps one level for the level picker, mapping its tier to a JLPT number and sizing the circle
 * and its labels from the screen.
 */
using System;
using Color = System.Drawing.Color;
using J5.Model.SQLEntities;

namespace J5.ViewModels
{
	public class LevelRowData
	{
		public LevelRowData(L level, Color circleBackgroundColor)
		{
			Level = level;
			CircleBackgroundColor = circleBackgroundColor;
		}

		public L Level { get; }
		public int PK => Level.pk;
		/// <summary>
		/// Tiers 1 to 5 map to 6 minus the tier, so tier 1 is N5 and tier 5 is N1; any other tier
		/// gives 0.
		/// </summary>
		public int JLPTLevel => Level.tier >= 1 && Level.tier <= 5 ? 6 - Level.tier : 0;
		public string Title => Level.title;
		public string DetailTitle => Level.detailTitle;
		public string LvlDetailTitle => Level.levelDetailTitle;
		public string IconChar => Level.iconChar;
		public string CircleFont => Level.fontType == "kanji" ? App.KanjiFont : Level.fontType == "kana" ? App.KanaFont : App.EnglishFont;
		public Color CircleBackgroundColor { get; }

		/// <summary>
		/// All sizes derive from 0.4 of the smaller screen side, so a width of 400 gives a circle
		/// of 160, a radius of 80, a title height of 35.2 and a font of 24.64.
		/// </summary>
		public double CircleSize => Math.Min(App.ViewWidth, App.ViewHeight) * 0.4;
		public int CircleRadius => (int)(CircleSize / 2);
		public double CircleTextMaxSize => CircleSize * 0.6;
		public double TopSpacerHeight => CircleSize * 0.15;
		public double TitleHeight => CircleSize * 0.22;
		public double DetailTitleHeight => CircleSize * 0.18;
		public double BottomSpacerHeight => CircleSize * 0.1;
		public double TitleFontSize => TitleHeight * 0.7;
		public double DetailTitleFontSize => DetailTitleHeight * 0.7;
	}
}
