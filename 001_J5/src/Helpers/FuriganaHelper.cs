/*
 * Parses furigana markup, where a kanji run is followed by its reading in square brackets, as in
 * 食[た]べる. GetFuriganaData splits this into kanji/reading pairs and kana runs. It takes colour from
 * FormattedStringHelper's marker characters and uses KanaHelper.IsKana to tell kanji from kana.
 * The other methods reduce the markup to its kanji-side text, to its kana, or to its kana with the
 * brackets turned into ¡ ¿ markers.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Essentials;

namespace J5.Helpers
{
    public partial class FuriganaData
    {
        /// <summary>
        /// Kanji text of one segment, empty for a plain kana run. K is its reading or the kana run
        /// itself, or !!! when the kanji had no bracketed reading.
        /// </summary>
        public string Kj;
        public string K;
        public Color Color;

        public FuriganaData(string kj, string k, Color color)
        {
            Kj = kj;
            K = k;
            Color = color;
        }

    }
    public static class FuriganaHelper
    {
        /// <summary>
        /// Walks the string one character at a time. 食[た]べる gives (食, た) then (empty, べる), and 本です
        /// gives (本, !!!) then (empty, です).
        /// </summary>
        public static List<FuriganaData> GetFuriganaData(string inString, Color baseColor)
        {
            List<FuriganaData> returnList = new List<FuriganaData>();
            // Seeded from the first character so that a string opening with kanji does not first
            // emit an empty kana entry.
            bool lastWasKanji = (inString.Length > 0 && !KanaHelper.IsKana(inString[0]));
            bool capturingFuriganaKana = false;
            string kanjiHold = "";
            string kanaHold = "";

            string thisColorMarker = "";
            Color currentColor = baseColor;

            bool lastWasCloseFuriganaBracket = false;
            inString.ForEach(o => {

                if (FormattedStringHelper.IsColorStartMarker(o.ToString()))
                {
                    thisColorMarker = o.ToString();
                }
                else if (thisColorMarker != "" && FormattedStringHelper.GetEndChar(thisColorMarker) == o.ToString())
                {
                    // Colour is set when the closer is seen and applies to the next entry added,
                    // after which it resets to baseColor. Marker characters never enter the held
                    // text.
                    currentColor = FormattedStringHelper.GetColor(thisColorMarker, Color.Transparent);
                }
                else if (o == '[')
                {
                    capturingFuriganaKana = true;
                }
                else if (o == ']')
                {
                    // lastWasCloseFuriganaBracket stops the next kana from emitting an empty kanji
                    // with !!!.
                    returnList.Add( new FuriganaData(kanjiHold, kanaHold, currentColor));
                    currentColor = baseColor;
                    kanjiHold = "";
                    kanaHold = "";
                    capturingFuriganaKana = false;
                    lastWasCloseFuriganaBracket = true;
                }
                else if (capturingFuriganaKana)
                {
                    kanaHold += o.ToString();
                }
                else
                {
                    bool currentIsKanji = !KanaHelper.IsKana(o);

                    // A change from kana to kanji flushes the held kana with empty kanji.
                    if (!lastWasKanji && currentIsKanji)
                    {
                        returnList.Add(new FuriganaData("", kanaHold, currentColor));
                        currentColor = baseColor;
                        kanaHold = "";
                    }

                    // A change from kanji to kana with no bracketed reading flushes the kanji with
                    // !!! as its reading.
                    if (lastWasKanji && !currentIsKanji && !lastWasCloseFuriganaBracket)
                    {
                        returnList.Add(new FuriganaData(kanjiHold, "!!!", currentColor));
                        currentColor = baseColor;
                        kanjiHold = "";
                    }

                    if (currentIsKanji)
                    {
                        kanjiHold += o.ToString();
                    }

                    if (!currentIsKanji)
                    {
                        kanaHold += o.ToString();
                    }

                    lastWasKanji = currentIsKanji;
                    lastWasCloseFuriganaBracket = false;
                }
            });

            // Leftover kanji takes the kana captured after an unclosed [ as its reading, and !!!
            // otherwise.
            if (!String.IsNullOrEmpty(kanjiHold))
            {
                if (String.IsNullOrEmpty(kanaHold))
                {
                    kanaHold = "!!!";
                }
                returnList.Add(new FuriganaData(kanjiHold, kanaHold, currentColor));
                currentColor = baseColor;
            }
            else if (!String.IsNullOrEmpty(kanaHold))
            {
                returnList.Add(new FuriganaData("", kanaHold, currentColor));
                currentColor = baseColor;
            }

            return returnList;
        }

        /// <summary>
        /// Returns an empty string when every character passes IsKana; otherwise it drops bracketed
        /// readings, so 食[た]べる becomes 食べる.
        /// </summary>
        public static string KanjiFromFuriganaString(string inStrings)
        {
            bool hasKanji = false;
            inStrings.ForEach(o => { if (!KanaHelper.IsKana(o)) { hasKanji = true; } });

            if (!hasKanji)
            {
                return "";
            }

            string returnString = "";

            bool adding = true;
            inStrings.ForEach(o => {
                string pos = o.ToString();
                if (pos == "[")
                {
                    adding = false;
                }
                else if (pos == "]")
                {
                    adding = true;
                }
                else
                {
                    if (adding)
                    {
                        returnString += pos;
                    }
                }
            });

            return returnString;
        }

        public static string KanaFromFuriganaString(string inString)
        {
            // Brackets are removed first, then everything that is not kana, so 食[た]べる becomes たべる.
            inString = inString.Replace("[", "").Replace("]", "");
            return KanaHelper.StringWithoutKanjis(inString);
        }

        /// <summary>
        /// Keeps kana, drops kanji and turns [ ] into ¡ ¿, which GetFormattedString colours: 食[た]べる
        /// becomes ¡た¿べる.
        /// </summary>
        public static string KanaShowWithBrackets(string inString)
        {
            string returnString = "";
            inString.ForEach(o => {

                if (o == '[')
                {
                    returnString += '¡';
                }
                else if (o == ']')
                {
                    returnString += '¿';
                }
                else
                {
                    if (KanaHelper.IsKana(o))
                    {
                        returnString += o;
                    }
                }
            });

            return returnString;
        }
    }
}
