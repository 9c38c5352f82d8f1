/*
 * Queries the AllKanji list by JLPT level.
 */
using System.Collections.Generic;
using System.Linq;
using J5.Model.Revamp;

namespace J5.ForMe.Helpers
{
    public static class JLPTKanjiLists
    {
        public static List<string> GetOrderedList(int level)
        {
            return AllKanji.GetAllKanji().Where(o => o.Jlpt == level).Select(o => o.KJ).ToList();
        }

        public static int MaxLevelForKj(string kjs)
        {
            var allKanji = AllKanji.GetAllKanji();
            // Each character is looked up on its own. Unknown characters count as 0, and an empty
            // string gives 0. For two kanji at levels 3 and 5 the result is 5.
            return kjs.Select(kj => allKanji.FirstOrDefault(o => o.KJ == kj.ToString())?.Jlpt ?? 0).DefaultIfEmpty(0).Max();
        }
    }
}
