/*
 * Wraps one hint for a list row and decides once, in the constructor, whether the row is locked,
 * which selects the dimmed text color. One constructor checks whether the hint's lesson group has
 * any studied progress record, and the other compares lesson numbers directly.
 */
using System.Collections.Generic;
using System.Linq;
using Color = System.Drawing.Color;
using J5.Model.SQLEntities;

namespace J5.ViewModels
{
	public class HintsListRow
	{
		public HintsListRow(Hint hint, List<G> groups, List<Prog> progs, int currentLevel)
		{
			Hint = hint;
			// The group is the one whose sort order equals the hint's lesson number, and with no
			// match progIds stays empty.
			var group = groups.FirstOrDefault(o => o.sortOrder == hint.Lesson);
			var progIds = new List<int>();
			if (group != null)
			{
				progIds.AddRange(DB.GetKanas(group.pk).GetAwaiter().GetResult().Select(o => o.PROG));
				// A missing grammar row contributes id 0.
				progIds.Add(DB.GetGrammar(group.gr).GetAwaiter().GetResult()?.prog ?? 0);
			}
			// A hint above the current level is locked. At the current level it is locked unless
			// some progress record in the group's ids has level counters that sum above zero, so
			// all-zero counters keep it locked.
			IsLocked = hint.Level > currentLevel || (hint.Level == currentLevel && !progs.Any(o => progIds.Contains(o.id) && o.ETOK_LEVEL + o.KTOE_LEVEL > 0));
		}

		public HintsListRow(Hint hint, int currentLevel, int currentLesson)
		{
			Hint = hint;
			// At the current level only later lessons are locked, so lesson 4 with currentLesson 4
			// is open.
			IsLocked = hint.Level > currentLevel || (hint.Level == currentLevel && hint.Lesson > currentLesson);
		}

		public Hint Hint { get; }
		public int ID => Hint.id;
		public string Title => (Hint.Title ?? "").Replace("#", "'");
		public string Lesson => Hint.Lesson.ToString();
		public bool IsLocked { get; }
		public Color TextColor => IsLocked ? Color.FromArgb(134, 151, 173) : Color.White;
	}
}
