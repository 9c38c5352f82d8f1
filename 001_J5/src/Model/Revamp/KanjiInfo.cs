/*
 * Holds a kanji with its frequency, stroke count and its on and kun readings, all as public
 * fields.
 */
using System;

using System.Collections.Generic;
using System.Linq;

namespace J5.Model.Revamp
{
    public class KanjiInfo
    {
        public string Kj;
        public int Freq;
        public int Strokes;
        public List<string> OnReadings;
        public List<string> KunReadings;

        public KanjiInfo(string kj, int freq, int strokes, List<string> onReadings, List<string> kunReadings)
        {
            Kj = kj;
            Freq = freq;
            Strokes = strokes;
            OnReadings = onReadings;
            // Kun readings keep only the text before the first dot, so た.べる is stored as た.
            // Readings without a dot are copied as they are.
            KunReadings = new List<string>();
            kunReadings.ForEach(o => {
                if(o.Contains("."))
                {
                    var split = o.Split('.');
                    KunReadings.Add(split[0]);
                }
                else
                {
                    KunReadings.Add(o);
                }
            });
        }
    }
}
