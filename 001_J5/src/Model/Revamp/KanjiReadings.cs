/*
 * Keeps the records that LoadReadings returns when constructed, and finds the first one whose Kj
 * equals the given string.
 */
using SQLite;
using System.Collections.Generic;
using System.Linq;

namespace J5.Model.Revamp
{
	public partial class KanjiReadings
	{
		private List<KanjiInfo> kanjiInfos;
		public KanjiInfo GetReadingsForKanji(string kj)
		{
			// Scans the list on each call and returns null when nothing matches.
			return kanjiInfos.Where(o => o.Kj == kj).FirstOrDefault();
		}
	 
		public KanjiReadings()
		{
			kanjiInfos = LoadReadings();
		}
	}


}
