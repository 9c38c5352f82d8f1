/*
 * Reports which kanji from AllKanji appear in no word's KJ text, blocking on the asynchronous word
 * load so the check runs synchronously. Missing kanji are counted per JLPT level from 5 down to 1,
 * only the level-1 ones are also printed as one string, and a final total follows.
 */
using J5.Model.SQLEntities;
using System;
using System.Linq;

namespace J5.Model.Revamp
{
    public class Checks
    {
        public static void CheckAllKanjisExist()
        {
            // Blocks the calling thread until the whole word list has loaded.
            var allWords = DB.GetAllWordsInOrder().GetAwaiter().GetResult();
            var allKanji = AllKanji.GetAllKanji();

            var kanjiWithoutWord = new System.Collections.Generic.List<Kanji>();
            // Scans every word for every kanji; once found is set, the remaining words are still
            // visited but skipped by the flag, so the cost is kanji count times word count.
            allKanji.ForEach(o =>
            {
                var found = false;
                allWords.ForEach(w =>
                {
                    if (!found)
                    {
                        if (w.KJ.Contains(o.KJ))
                        {
                            found = true;
                        }
                    }
                });

                if (!found)
                {
                    kanjiWithoutWord.Add(o);
                }
            });

            App.Output("---------------------------------------------------------------");
            var n5Missing = kanjiWithoutWord.Where(o => o.Jlpt == 5).ToList();
            App.Output($"n5: {n5Missing.Count}");
            App.Output("---------------------------------------------------------------");
            var n4Missing = kanjiWithoutWord.Where(o => o.Jlpt == 4).ToList();
            App.Output($"n4: {n4Missing.Count}");
            App.Output("---------------------------------------------------------------");
            var n3Missing = kanjiWithoutWord.Where(o => o.Jlpt == 3).ToList();
            App.Output($"n3: {n3Missing.Count}");
            App.Output("---------------------------------------------------------------");
            var n2Missing = kanjiWithoutWord.Where(o => o.Jlpt == 2).ToList();
            App.Output($"n2: {n2Missing.Count}");
            App.Output("---------------------------------------------------------------");
            var n1Missing = kanjiWithoutWord.Where(o => o.Jlpt == 1).ToList();
            var outString = "";
            n1Missing.ForEach(o =>
            {
                outString += o.KJ;
            });
            App.Output($"n1: {n1Missing.Count}");
            App.Output(outString);

            var alreadyLearned = "";
            // Substring test against the concatenated N1 list, so this string holds every kanji
            // except the N1 ones without a word, which includes missing kanji of levels 2 to 5.
            allKanji.ForEach(o =>
            {
                if (!outString.Contains(o.KJ))
                {
                    alreadyLearned += o.KJ;
                }
            });
            App.Output(alreadyLearned);

            App.Output($"missing kanji in words: {kanjiWithoutWord.Count}");
        }
    }
}
