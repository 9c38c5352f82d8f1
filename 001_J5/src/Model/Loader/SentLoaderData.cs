/*
 * Parses one sentence's word list for the loader and resolves each word to a database entry. The
 * constructor splits the kanji string on | and picks a lookup by each token's shape. It keeps only
 * entries with empty CORDS, records missing or ambiguous tokens in App.LoaderIssues and appends
 * the first match to Words in token order.
 */
using J5.Helpers;
using J5.Model.SQLEntities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace J5.Model.Loader
{
    public class SentLoaderData
    {
        public int Id;
        public string Eng;
        public string origWordString;
        public string note;
        public string Kana;
        public string Accents;

        public List<W> Words = new List<W>();

        public SentLoaderData(int id, string eng, string kanji, string kana) {
            Id = id;
            // Straight apostrophes in the English become typographic ones.
            Eng = eng.Replace("'", "’");
            origWordString = kanji;
            Kana = kana;
            kanji.Split("|").ToList().ForEach(o => { 
                List<W> ws = new List<W>();
                int firstIndexOfColon = o.IndexOf(":");
                // No colon: kana-only tokens use the kana lookup, bracketed furigana is split into
                // kanji and kana, and other tokens match kanji without periods; if nothing
                // matches, an englishWord entry whose J equals the token is tried.
                if(firstIndexOfColon == -1) {
                    if(KanaHelper.IsKanaOnlyWord(o))
                        ws = DB.GetWordWithKanaOnly(o.Replace(":", "")).GetAwaiter().GetResult();
                    else if(o.Contains("[")) {
                        string oKj = FuriganaHelper.KanjiFromFuriganaString(o);
                        string oK = FuriganaHelper.KanaFromFuriganaString(o);
                        ws = DB.GetWords(oKj, oK).GetAwaiter().GetResult();
                    } else
                        ws = DB.GetWordWithKanjiWithoutPeriods(o).GetAwaiter().GetResult();

                    if(ws.Count == 0) {
                        ws = DB.GetWords().GetAwaiter().GetResult().Where(oo => oo.TYPE == "englishWord" && oo.J == o).ToList();
                    }
                } else if(firstIndexOfColon == 0)
                    ws = DB.GetWordWithKanaOnly(o.Replace(":", "")).GetAwaiter().GetResult();
                else {
                    // The token is kanji:kana; a leading colon, handled above, instead forces the
                    // kana-only lookup.
                    string[] split = o.Split(":");
                    ws = DB.GetWords(split[0], split[1]).GetAwaiter().GetResult();
                }
                ws = ws.Where(oo => string.IsNullOrEmpty(oo.CORDS)).ToList();


                // A missing token adds a message and a ready-to-paste new Word line, each only
                // once. Several matches are reported unless the sentence contains 降, and the first
                // is used anyway; unmatched tokens are skipped, so Words can be shorter than the
                // token list.
                if(ws.Count == 0) {
                    string message = "Word with unid: " + o + " doesn't exist in db. (" + eng + " - " + kanji + ")";
                    string codeOutput = "                new Word(\"" + o + "\"),";
                    if(!App.LoaderIssuesCodeOutput.Contains(codeOutput))
                        App.LoaderIssuesCodeOutput.Add(codeOutput);

                    if(!App.LoaderIssues.Contains(message)) {
                        App.LoaderIssues.Add(message);
                    }
                } else if(ws.Count > 1 && !kanji.Contains("降")) {
                    string message = "More than 1 word with unid: " + o + " in db. (" + eng + " - " + kanji + ")";
                    if(!App.LoaderIssues.Contains(message)) {
                        App.LoaderIssues.Add(message);
                    }
                }
                if(ws.Any())
                    Words.Add(ws[0]);
            });
        }
    }
}
