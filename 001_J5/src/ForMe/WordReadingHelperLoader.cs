/*
 * Builds and returns a new list of KanjiInfo rows, which WordReadingHelper's constructor loads as
 * its per-kanji reading table.
 */
using J5.ForMe;
using J5.Helpers;
using System.Collections.Generic;
using Xamarin.Forms;

namespace J5.ForMe
{
    public static class WordReadingHelperLoader
    {
        public static List<KanjiInfo> Load()
        {
            List<KanjiInfo> returnKanjiInfo = new List<KanjiInfo>
            {

            };
            return returnKanjiInfo;
        }
    }
}
