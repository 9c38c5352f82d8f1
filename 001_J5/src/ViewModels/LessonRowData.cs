/*
 * Holds the display values for one lesson row. The caller supplies the group, colors and status,
 * and the title, icon font and detail text are derived from the group.
 */
using Color = System.Drawing.Color;
using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.ViewModels
{
	public class LessonRowData
	{
		public LessonRowData(G group, Color circleColor, string status, Color statusColor)
		{
			Group = group;
			this.circleColor = circleColor;
			this.status = status;
			this.statusColor = statusColor;
		}

		public G Group { get; }
		public Color circleColor { get; }
		public string CircleFont => KanaHelper.IsKanaOnlyWord(iconChar) ? App.KanaFont : App.KanjiFont;
		public string iconChar => Group.iconChar ?? "";
		public double CircleTextVerticalOffset => 0;
		public string Title => $"Lesson {Group.sortOrder}";
		/// <summary>
		/// A null detail title stays null.
		/// </summary>
		public string detailTitle => Group.detailTitle?.Replace("#", "'");
		public string status { get; }
		public Color statusColor { get; }
	}
}
