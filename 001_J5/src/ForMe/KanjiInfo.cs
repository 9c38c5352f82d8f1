/*
 * Groups a kanji with its frequency, stroke count and readings, which are set once in the
 * constructor and exposed as get-only properties.
 */
using System.Collections.Generic;

namespace J5.ForMe
{
    public class KanjiInfo
    {
        public KanjiInfo(string kj, int freq, int strokeCount, List<string> readings)
        {
            Kj = kj;
            Freq = freq;
            StrokeCount = strokeCount;
            Readings = readings;
        }

        public string Kj { get; }

        public int Freq { get; }

        public int StrokeCount { get; }

        public List<string> Readings { get; }
    }
}
