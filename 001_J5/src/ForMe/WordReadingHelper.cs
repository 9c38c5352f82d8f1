/*
 * Splits a word's kana reading k into dot-separated pieces, one per kanji and one per run of kana,
 * such as しろ.い for 白い. SetReadingForWord first takes the IsSingleKjWord path, then the hard-coded
 * fixes and whole-word exceptions. Otherwise it builds every reading combination from the
 * per-kanji table loaded in the constructor. GetCombinations joins the candidates tier by tier,
 * SyllableWithHardSecondSyllableSounds adds voiced first sounds for later pieces, and
 * AddDoubleConsonants adds small-tsu and voicing variants at piece boundaries. The result is the
 * one candidate that equals k once its dots are removed; otherwise k is returned unsplit.
 */
using J5.ForMe;
using J5.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms.Internals;

using static J5.ForMe.WordReadingHelperLoader;

namespace J5.ForMe
{
    public class WordReadingHelper
    {
        /// <summary>
        /// Per-kanji rows, each with a Kj character and a list of Readings. Lookups take the first
        /// row whose Kj matches, so a later row for the same character is never consulted.
        /// </summary>
        List<KanjiInfo> kanjiInfos;
        public WordReadingHelper()
        {
            // Load must run before the AddReadingToKjInfo calls below, because they search this
            // list, which would otherwise still be null. Each call appends one reading to an
            // existing row.
            kanjiInfos = Load();
            AddReadingToKjInfo("建", "たて");
            AddReadingToKjInfo("切", "きっ");
            AddReadingToKjInfo("面", "じ");
            AddReadingToKjInfo("引", "びき");
            AddReadingToKjInfo("戸", "べ");
            AddReadingToKjInfo("詰", "つめ");
            AddReadingToKjInfo("替", "かえ");
        }

        /// <summary>
        /// Returns a complete dotted reading for specific word and reading pairs, or null when none
        /// matches. SetReadingForWord checks it before IsException and ManuallySet.
        /// </summary>
        string UseManualFix(string kj, string k)
        {
            if (kj == "夜行バス" && k == "やこうバス")
            {
                return "や.こう.バス";
            }
            return null;
        }

        /// <summary>
        /// True for words whose reading is kept whole because it cannot be cut into one piece per
        /// character; SetReadingForWord then returns k with no dots. Both the word and the reading
        /// must match exactly.
        /// </summary>
        bool IsException(string kj, string k)
        {
            if (kj == "今日" && k == "きょう") { return true; }
            if (kj == "今年" && k == "ことし") { return true; }
            if (kj == "日本" && k == "にほん") { return true; }
            if (kj == "日本語" && k == "にほんご") { return true; }
            if (kj == "下手" && k == "へた") { return true; }
            if (kj == "大人" && k == "おとな") { return true; }
            if (kj == "二日" && k == "ふつか") { return true; }
            if (kj == "二十日" && k == "はつか") { return true; }
            if (kj == "今朝" && k == "けさ") { return true; }
            if (kj == "時計" && k == "とけい") { return true; }
            if (kj == "明後日" && k == "あさって") { return true; }
            if (kj == "部屋" && k == "へや") { return true; }
            if (kj == "二十歳" && k == "はたち") { return true; }
            if (kj == "迷子" && k == "まいご") { return true; }
            if (kj == "一昨日" && k == "おととい") { return true; }
            if (kj == "一昨年" && k == "おととし") { return true; }
            if (kj == "昨日" && k == "きのう") { return true; }
            if (kj == "成田" && k == "なりた") { return true; }
            if (kj == "日記" && k == "にっき") { return true; }
            if (kj == "お土産" && k == "おみやげ") { return true; }
            if (kj == "果物" && k == "くだもの") { return true; }
            if (kj == "息子" && k == "むすこ") { return true; }
            if (kj == "景色" && k == "けしき") { return true; }
            if (kj == "木綿" && k == "もめん") { return true; }
            if (kj == "一日" && k == "ついたち") { return true; }
            if (kj == "明日" && k == "あした") { return true; }
            return false;
        }

        /// <summary>
        /// Like UseManualFix, but signals no match with string.Empty instead of null.
        /// SetReadingForWord compares the result against string.Empty and calls the method a second
        /// time to get the value.
        /// </summary>
        string ManuallySet(string kj, string k)
        {
            if (kj == "白い" && k == "しろい") { return "しろ.い"; }
            if (kj == "受付" && k == "うけつけ") { return "うけ.つけ"; }
            if (kj == "お腹が空く" && k == "おなかがすく") { return "お.なか.が.す.く"; }
            return string.Empty;
        }

        /// <summary>
        /// Splits k around the last character of kj for which IsKana is false. It assumes the kana
        /// before and after that character appear unchanged, one character each, at the start and
        /// end of k. If kj has no such character, index 0 is treated as the kanji.
        /// </summary>
        static string MakeSingleKjSeparatedString(string kj, string k)
        {
            string reading = k;
            int indexOfKanji = 0;
            int index = 0;
            kj.ForEach(o =>
            {
                if (!o.IsKana())
                {
                    indexOfKanji = index;
                }
                index += 1;
            });
            // This is the number of kana after the kanji. For 白い / しろい the kanji is at index 0, so
            // countOfLast is 1 and the dot goes at 3 - 1 = 2, giving しろ.い.
            var countOfLast = kj.Count() - 1 - indexOfKanji;
            if (countOfLast > 0)
            {
                reading = reading.Insert(reading.Count() - countOfLast, ".");
            }
            // The trailing dot is inserted first because it sits at the end, so the leading index
            // still points at the same place. For お茶 / おちゃ, indexOfKanji is 1 and countOfLast is
            // 0, giving お.ちゃ.
            if (indexOfKanji > 0)
            {
                reading = reading.Insert(indexOfKanji, ".");
            }
            return reading;
        }

        public string SetReadingForWord(string kj, string k)
        {
            // Words passing IsSingleKjWord skip every table below. A one-character word returns k
            // as it is, and a longer one is split around its kanji by MakeSingleKjSeparatedString.
            if (kj.IsSingleKjWord())
            {
                if (kj.Count() == 1)
                {
                    return k;
                }
                else if (kj.Count() > 1)
                {
                    return MakeSingleKjSeparatedString(kj, k);
                }
            }

            // Order matters when a pair appears in more than one table: a manual fix wins over an
            // exception, and an exception wins over ManuallySet.
            var manuallyResult = UseManualFix(kj, k);
            if (!string.IsNullOrEmpty(manuallyResult))
            {
                return manuallyResult;
            }
            if (IsException(kj, k))
            {
                return k;
            }
            if (ManuallySet(kj, k) != string.Empty)
            {
                return ManuallySet(kj, k);
            }
            // Holds one list of candidate readings per tier. Each run of consecutive kana becomes
            // a tier whose only option is itself, and each other character becomes a tier holding
            // its table readings, or an empty list if it has no row. For example, 食べる gives
            // [readings of 食], [べる].
            List<List<string>> reading2dArray = new List<List<string>>();

            string kanaString = "";
            kj.ForEach(wordKjChar =>
            {
                if (wordKjChar.IsKana())
                {
                    kanaString += wordKjChar.ToString();
                }
                else
                {
                    if (kanaString.Count() > 0)
                    {
                        reading2dArray.Add(new List<string>() { kanaString });
                        kanaString = "";
                    }
                    var currentSelectedRows = new List<string>();
                    var firstRow = kanjiInfos.Where(o => o.Kj == wordKjChar.ToString()).FirstOrDefault();
                    if (firstRow != null)
                    {
                        currentSelectedRows = firstRow.Readings;
                    }
                    reading2dArray.Add(currentSelectedRows);
                }
            });
            // Flushes a kana run that ends the word, since the loop only closes a run when it
            // meets a non-kana character.
            if (kanaString.Count() > 0)
            {
                reading2dArray.Add(new List<string>() { kanaString });
            }
            // GetCombinations reads array[0] first, so this needs at least one tier.
            var temp = GetCombinations(reading2dArray, 0, reading2dArray.Count - 1);
            List<string> combinations = new List<string>();
            // Conversion to hiragana happens after combining because
            // SyllableWithHardSecondSyllableSounds keeps each reading's original form alongside
            // its hiragana-based variants.
            temp.ForEach(o =>
            {
                combinations.Add(o.ConvertKataToHira());
            });
            // For example, if 日 had にち and 本 had ほん, the tier-1 variants ほん, ぼん and ぽん give にち.ぽん.
            // AddDoubleConsonants turns ち.ぽ into っ.ぽ, so k = にっぽん matches にっ.ぽん below.
            combinations = AddDoubleConsonants(combinations);
            // Only distinct matches are collected, since the same dotted string can come out of
            // different combination paths or rules.
            List<string> corrects = new List<string>();
            combinations.Where(o => o.Replace(".", "") == k).ToList().ForEach(o =>
            {
                if (!corrects.Contains(o))
                {
                    corrects.Add(o);
                }
            });
            // Only an unambiguous match is returned split. With several matches or none, the case
            // is written via App.Output and k is returned without dots, so the result still equals
            // k once dots are removed.
            if (corrects.Count == 1)
            {
                return corrects[0];
            }
            else if (corrects.Count > 1)
            {
                App.Output("         More than one match           " + kj + " | " + k);
                return k;
            }
            else if (corrects.Count == 0)
            {
                App.Output("-------- Doesn't have matches -------- (kj == \"" + kj + "\" && k == \"" + k + "\")");
                return k;
            }
            // Not reached, as the three branches above cover every count; C# still requires a
            // return on this path.
            return k;
        }

        /// <summary>
        /// Returns every input string followed by extra variants: for each input and each listed
        /// pattern it contains, one copy with all occurrences of that pattern replaced. The dot
        /// keeps each match at a boundary between pieces, so ち.か becomes っ.か and お.そ becomes お.ぞ.
        /// Two different patterns are never applied to the same copy.
        /// </summary>
        List<string> AddDoubleConsonants(List<string> inStrings)
        {
            List<string> returnStrings = new List<string>();
            inStrings.ForEach(o => { returnStrings.Add(o); });
            inStrings.ForEach(o =>
            {
                if (o.Contains("く.こ")) { returnStrings.Add(o.Replace("く.こ", "っ.こ")); }
                if (o.Contains("く.ぷ")) { returnStrings.Add(o.Replace("く.ぷ", "っ.ぷ")); }
                if (o.Contains("く.ぽ")) { returnStrings.Add(o.Replace("く.ぽ", "っ.ぽ")); }
                if (o.Contains("ち.ぷ")) { returnStrings.Add(o.Replace("ち.ぷ", "っ.ぷ")); }
                if (o.Contains("ち.ぽ")) { returnStrings.Add(o.Replace("ち.ぽ", "っ.ぽ")); }
                if (o.Contains("つ.け")) { returnStrings.Add(o.Replace("つ.け", "っ.け")); }
                if (o.Contains("く.か")) { returnStrings.Add(o.Replace("く.か", "っ.か")); }
                if (o.Contains("る.て")) { returnStrings.Add(o.Replace("る.て", "っ.て")); }
                if (o.Contains("く.き")) { returnStrings.Add(o.Replace("く.き", "っ.き")); }
                if (o.Contains("お.そ")) { returnStrings.Add(o.Replace("お.そ", "お.ぞ")); }
                if (o.Contains("て.か")) { returnStrings.Add(o.Replace("て.か", "て.が")); }
                if (o.Contains("つ.は")) { returnStrings.Add(o.Replace("つ.は", "っ.ぱ")); }
                if (o.Contains("ち.さ")) { returnStrings.Add(o.Replace("ち.さ", "っ.さ")); }
                if (o.Contains("ち.か")) { returnStrings.Add(o.Replace("ち.か", "っ.か")); }
                if (o.Contains("ち.は")) { returnStrings.Add(o.Replace("ち.は", "っ.ぱ")); }
                if (o.Contains("ち.そ")) { returnStrings.Add(o.Replace("ち.そ", "っ.そ")); }
                if (o.Contains("く.は")) { returnStrings.Add(o.Replace("く.は", "っ.ぱ")); }
                if (o.Contains("つ.し")) { returnStrings.Add(o.Replace("つ.し", "っ.し")); }
                if (o.Contains("つ.ひ")) { returnStrings.Add(o.Replace("つ.ひ", "っ.ぴ")); }
                if (o.Contains("つ.せ")) { returnStrings.Add(o.Replace("つ.せ", "っ.せ")); }
                if (o.Contains("つ.た")) { returnStrings.Add(o.Replace("つ.た", "っ.た")); }
                if (o.Contains("つ.き")) { returnStrings.Add(o.Replace("つ.き", "っ.き")); }
                if (o.Contains("つ.さ")) { returnStrings.Add(o.Replace("つ.さ", "っ.さ")); }
                if (o.Contains("つ.け")) { returnStrings.Add(o.Replace("つ.け", "っ.け")); }
                if (o.Contains("ち.こ")) { returnStrings.Add(o.Replace("ち.こ", "っ.こ")); }
                if (o.Contains("い.さ")) { returnStrings.Add(o.Replace("い.さ", "い.ざ")); }
                if (o.Contains("も.た")) { returnStrings.Add(o.Replace("も.た", "も.だ")); }
                if (o.Contains("ん.そ")) { returnStrings.Add(o.Replace("ん.そ", "ん.ぞ")); }
                if (o.Contains("ん.せ")) { returnStrings.Add(o.Replace("ん.せ", "ん.ぜ")); }
                if (o.Contains("う.と")) { returnStrings.Add(o.Replace("う.と", "う.ど")); }
                if (o.Contains("う.く")) { returnStrings.Add(o.Replace("う.く", "う.ぐ")); }
                if (o.Contains("き.き")) { returnStrings.Add(o.Replace("き.き", "っ.き")); }
            });
            return returnStrings;
        }

        /// <summary>
        /// Returns the syllable itself and, at any tier after the first, copies whose first
        /// character is voiced or half-voiced. For example, ほん at tier 1 gives ほん, ぼん and ぽん, but
        /// at tier 0 only ほん. The test uses the hiragana form, so the variants are hiragana, and a
        /// syllable starting with none of these characters gets no variants.
        /// </summary>
        List<string> SyllableWithHardSecondSyllableSounds(string syllable, int tier)
        {
            List<string> returnReadings = new List<string>();
            returnReadings.Add(syllable);
            if (tier > 0)
            {
                string hiraSyllable = syllable.ConvertKataToHira();
                if (hiraSyllable.StartsWith("は"))
                {
                    returnReadings.Add("ば" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                    returnReadings.Add("ぱ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("ほ"))
                {
                    returnReadings.Add("ぼ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                    returnReadings.Add("ぽ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("こ"))
                {
                    returnReadings.Add("ご" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("ふ"))
                {
                    returnReadings.Add("ぶ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                    returnReadings.Add("ぷ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("し"))
                {
                    returnReadings.Add("じ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("き"))
                {
                    returnReadings.Add("ぎ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("ち"))
                {
                    returnReadings.Add("じ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("く"))
                {
                    returnReadings.Add("ぐ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("か"))
                {
                    returnReadings.Add("が" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("ひ"))
                {
                    returnReadings.Add("び" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("た"))
                {
                    returnReadings.Add("だ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
                else if (hiraSyllable.StartsWith("つ"))
                {
                    returnReadings.Add("づ" + hiraSyllable.Substring(1, hiraSyllable.Length - 1));
                }
            }
            return returnReadings;
        }

        /// <summary>
        /// Recursively builds every dot-joined reading from array[tier] through array[maxTier], one
        /// piece per tier, with voiced variants for tiers after 0. Each reading is trimmed by
        /// FixReading before use.
        /// </summary>
        List<string> GetCombinations(List<List<string>> array, int tier, int maxTier)
        {
            // maxTier is the last index of the readings.
            List<string> returnList = new List<string>();
            for (int i = 0; i < array[tier].Count; i++)
            {
                var combinations = new List<string>();
                if (tier < maxTier)
                {
                    combinations = GetCombinations(array, tier + 1, maxTier);
                }
                // Taken at the last tier, and also when the deeper tiers return nothing, such as
                // when a later character had no readings; this tier's readings are then returned
                // on their own.
                if (combinations.Count == 0)
                {
                    var reading = array[tier][i];
                    var fixedReading = FixReading(array[tier][i]);
                    // In this branch a reading with a leading '-' is kept only at the last tier,
                    // and one with a trailing '-' only at tier 0. Unmarked readings are kept at
                    // any tier, and the joined branch below strips the marks without checking
                    // them.
                    if (reading.StartsWith("-"))
                    {
                        if (tier == maxTier)
                        {
                            if (!returnList.Contains(fixedReading))
                            {
                                returnList.AddRange(SyllableWithHardSecondSyllableSounds(fixedReading, tier));
                            }
                        }
                    }
                    else if (reading.EndsWith("-"))
                    {
                        if (tier == 0)
                        {
                            if (!returnList.Contains(fixedReading))
                            {
                                returnList.AddRange(SyllableWithHardSecondSyllableSounds(fixedReading, tier));
                            }
                        }
                    }
                    else
                    {
                        if (!returnList.Contains(fixedReading))
                        {
                            returnList.AddRange(SyllableWithHardSecondSyllableSounds(fixedReading, tier));
                        }
                    }
                }
                else
                {
                    // Each variant of this tier's reading is prefixed to each deeper combination,
                    // skipping strings already collected. For example, にち with [ほん, ぼん] gives
                    // にち.ほん and にち.ぼん.
                    combinations.ForEach(o =>
                    {
                        var fixedReading = FixReading(array[tier][i]);
                        SyllableWithHardSecondSyllableSounds(fixedReading, tier).ForEach(p =>
                        {
                            if (!returnList.Contains(p + "." + o))
                            {
                                returnList.Add(p + "." + o);
                            }
                        });
                    });
                }
            }
            return returnList;
        }

        /// <summary>
        /// Drops everything from the first '.' on and removes every '-', so -つ.ける becomes つ; a
        /// reading without '.' only loses its dashes.
        /// </summary>
        string FixReading(string reading)
        {
            if (reading.IndexOf(".") > -1)
            {
                return reading.Substring(0, reading.IndexOf(".")).Replace("-", "");
            }
            else
            {
                return reading.Replace("-", "");
            }
        }

        /// <summary>
        /// Appends to the Readings list of the first row for kj, in place. There is no check for a
        /// reading already present, and nothing happens when kj has no row.
        /// </summary>
        void AddReadingToKjInfo(string kj, string reading)
        {
            var row = kanjiInfos.Where(o => o.Kj == kj).FirstOrDefault();
            if (row != null)
            {
                row.Readings.Add(reading);
            }
        }
    }
}
