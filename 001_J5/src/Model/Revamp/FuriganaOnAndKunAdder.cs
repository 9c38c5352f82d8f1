/*
 * Builds furigana-annotated strings for every word whose J field is empty and prints each as a
 * generated C# statement calling AddJToWord. Each kanji in a word's KJ is matched against its on
 * and kun readings from KanjiReadings, using the kana in K; on matches go in square brackets, kun
 * matches in angle brackets, unmatched kana in parentheses, and whole-word fallbacks in corner
 * brackets. Words that could not be split cleanly land in two static review lists, which are
 * printed before the generated code. All state is static and nothing resets it between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace J5.Model.Revamp
{
    public class FuriganaOnAndKunAdder
    {
        /// <summary>
        /// Accumulated by Log; SetOnAndKun never prints it.
        /// </summary>
        static string outputText = "";
        /// <summary>
        /// Generated UpdateWordKana statements for words whose K has fewer period-separated parts
        /// than KJ has characters, deduplicated by exact string.
        /// </summary>
        static List<string> KanaSpacingNeedsVerify = new List<string>();

        /// <summary>
        /// oldData selects the greedy matcher for K without periods; otherwise the period-based
        /// matcher is used.
        /// </summary>
        public static async Task SetOnAndKun(bool oldData = false)
        {
            var readings = new KanjiReadings();
            var words = await DB.GetAllWordsInOrder().ConfigureAwait(false);
            // Only words without a J value are processed, so words already annotated never appear
            // in the generated code.
            words.Where(o => string.IsNullOrEmpty(o.J)).ToList().ForEach(o =>
            {
                Log("\n\n-------------------------------------");
                Log($"\n{o.KJ}[{o.K}]");
                string jString = "";
                if (oldData)
                {
                    jString = GetJStringForOldData(readings, o.KJ, o.K);
                }
                else
                {
                    jString = GetJString(readings, o.KJ, o.K);
                }
                // The result is emitted as a C# statement appended to OutputCode, not written to
                // the database here.
                OutputCode = OutputCode + $"\nawait AddJToWord(\"{o.KJ}\", \"{o.K}\", \"{jString}\").ConfigureAwait(false);";
                Log($"---> {o.KJ} {jString}");
            });

            App.Output($"Fix kana spacing: {KanaSpacingNeedsVerify.Count}");
            App.Output($"Spot Check Pronun Exceptions: {SpotCheckPronunExceptions.Count}");
            App.Output("Fix kana spacing:");
            KanaSpacingNeedsVerify.ForEach(o =>
            {
                App.Output(o);
            });
            App.Output("");
            App.Output("Spot Check Pronun Exceptions:");
            SpotCheckPronunExceptions.ForEach(o =>
            {
                App.Output(o);
            });
            App.Output("");

            App.Output("");
            App.Output("");

            App.Output("--------------------------------------------------------------------------");
            App.Output(OutputCode);
        }

        static void Log(string logString)
        {
            outputText += logString;
        }

        /// <summary>
        /// Entries of the form KJ[K] - (kana) for kanji whose kana matched no reading,
        /// deduplicated.
        /// </summary>
        static List<string> SpotCheckPronunExceptions = new List<string>();

        /// <summary>
        /// Splits an unsplit K into one kana per part when KJ and K have equal length, e.g. a
        /// two-character KJ with K "かみ" yields "か.み"; a K that already holds a period, or a
        /// single-character KJ, is returned unchanged.
        /// </summary>
        private static string AddPeriodsIfNeededToK(string kj, string k)
        {
            if (kj.Length > 1 && kj.Length == k.Length && !k.Contains(".")) //this is a negaitve sitauion where it doesnt see the furigana making things 1:1,
            {
                var newK = "";
                var spacer = "";
                k.ToCharArray().ToList().ForEach(o =>
                {
                    newK = $"{newK}{spacer}{o}";
                    spacer = ".";
                });

                k = newK;
            }
            return k;
        }

        /// <summary>
        /// One generated AddJToWord statement per processed word, printed last.
        /// </summary>
        private static string OutputCode = "";

        /// <summary>
        /// Greedy left-to-right matcher: kanaIndex walks K, each kana character in KJ consumes one
        /// character, and each kanji consumes the first kun reading (after Without(".")) that
        /// prefixes the remaining K, otherwise the first on reading converted to hiragana. Kun
        /// readings are tried before on readings and the earliest listed fit is taken even if a
        /// longer one would also fit. If any kanji matches nothing, the remaining characters are
        /// skipped and the whole word is returned as KJ「K」.
        /// </summary>
        private static string GetJStringForOldData(KanjiReadings readings, string kj, string k)
        {
            string returnString = "";
            var exception = false;
            var kanaIndex = 0;
            kj.ToCharArray().ToList().ForEach(o =>
            {
                if (!exception)
                {
                    var kana = k.Substring(kanaIndex);
                    if (Helpers.KanaHelper.IsKana(o))
                    {
                        returnString += o;
                        kanaIndex += 1;
                    }
                    else
                    {
                        var found = false;
                        var reading = readings.GetReadingsForKanji(o.ToString());
                        if (reading != null)
                        {
                            reading.KunReadings.ForEach(kun =>
                            {
                                if (!found && kana.StartsWith(kun.Without(".")))
                                {
                                    // The kun text keeps its period inside the angle brackets,
                                    // while kanaIndex advances by the length after Without(".").
                                    returnString += $"{o}<{kun}>";
                                    kanaIndex += kun.Without(".").Length;
                                    found = true;
                                }
                            });

                            reading.OnReadings.ForEach(on =>
                            {
                                var onString = Helpers.KanaHelper.ConvertKataToHira(on.Without("."));
                                if (!found && kana.StartsWith(onString))
                                {
                                    returnString += $"{o}[{onString}]";
                                    kanaIndex += onString.Length;
                                    found = true;
                                }
                            });
                        }

                        if (!found)
                        {
                            exception = true;
                        }
                    }
                }
            });

            if (!exception)
            {
                return returnString;
            }
            return $"{kj}「{k}」";
        }


        /// <summary>
        /// Main matcher: K is expected to hold one period-separated part per character of KJ, kana
        /// included, because kanaIndex advances for every character. Kana in KJ are buffered and
        /// emitted as they are; each kanji takes the part at its own index. For example, KJ "食べる"
        /// with K "た.べ.る" gives 食 the part "た", bracketed by whichever reading list matches,
        /// followed by "べる".
        /// </summary>
        private static string GetJString(KanjiReadings readings, string kj, string k)
        {
            k = AddPeriodsIfNeededToK(kj, k);

            //handle situation where there's a string, which is all kana with no kanas, one verify the furigana equals 1:1
            if (kj.Length > 1 && Helpers.KanaHelper.StringWithoutKanas(kj) == kj && !k.Contains("."))
            {
                // Reached when AddPeriodsIfNeededToK did not split K, which for a multi-character
                // KJ means its length differs from K's; if StringWithoutKanas leaves KJ unchanged,
                // no per-character split is possible and the whole word is returned as KJ「K」.
                return $"{kj}「{k}」";
            }

            string returnString = "";
            var kanaParts = k.Split(".");
            var kanaIndex = 0;
            var kanaBuildString = "";

            kj.ToCharArray().ToList().ForEach(o =>
            {
                if (Helpers.KanaHelper.IsKana(o))
                {
                    kanaBuildString += o;
                }
                else
                {

                    // this catches when there is kana in front of a character and adds them

                    if (!string.IsNullOrEmpty(kanaBuildString))
                    {
                        returnString += kanaBuildString;
                        kanaBuildString = "";
                    }

                    // More character positions than K parts: the word is queued for a manual
                    // UpdateWordKana fix, and the placeholder ñ is used as this kanji's kana.
                    if (kanaIndex > kanaParts.Length - 1)
                    {
                        var fixString = $"                await UpdateWordKana(\"{kj}\", \"{k}\", \"\").ConfigureAwait(false);";
                        if (!KanaSpacingNeedsVerify.Contains(fixString))
                        {
                            KanaSpacingNeedsVerify.Add(fixString);
                        }
                    }

                    var thisKana = kanaIndex > kanaParts.Length - 1 ? "ñ" : kanaParts[kanaIndex];

                    var reading = readings.GetReadingsForKanji(o.ToString());

                    var onReadings = reading?.OnReadings ?? new List<string>();
                    var kunReadings = reading?.KunReadings ?? new List<string>();

                    var readingsOnAll = new List<string>();
                    var readingsKunAll = new List<string>();


                    readingsOnAll.AddRange(onReadings);
                    readingsKunAll.AddRange(kunReadings);

                    // Conditional on forms are appended before the search, so voiced, geminated
                    // and context-dependent forms count as on matches.
                    var onConditionalAdds = CheckIfConditionalReadingMatch(true, readingsOnAll, o.ToString(), thisKana, kanaIndex, kj, k);
                    readingsOnAll.AddRange(onConditionalAdds);

                    // On readings are compared after katakana-to-hiragana conversion, while kun
                    // readings below are compared with Contains on the raw text, so a kun reading
                    // only matches when written exactly as the K part.
                    var found = readingsOnAll.Where(oo => Helpers.KanaHelper.ConvertKataToHira(oo) == thisKana.ToString()).FirstOrDefault();
                    if (found != null) // this checks the on readingss indexed by pronunciation
                    {
                        returnString += $"{o}[{Helpers.KanaHelper.ConvertKataToHira(found)}]";
                    }
                    else
                    {
                        // Kun conditional forms are only computed when no on reading matched.
                        var KunConditionalAdds = CheckIfConditionalReadingMatch(false, readingsKunAll, o.ToString(), thisKana, kanaIndex, kj, k);
                        readingsKunAll.AddRange(KunConditionalAdds);

                        if (readingsKunAll.Contains(thisKana))
                        {
                            returnString += $"{o}<{Helpers.KanaHelper.ConvertKataToHira(thisKana)}>";
                        }
                        else
                        {
                            // No reading fit: the word is listed for a spot check and the kanji
                            // gets its kana in parentheses so output is still produced.
                            var spot = $"{kj}[{k}] - ({Helpers.KanaHelper.ConvertKataToHira(thisKana)})";

                            if (!SpotCheckPronunExceptions.Contains(spot))
                            {
                                SpotCheckPronunExceptions.Add(spot);
                            }

                            returnString += $"{o}({Helpers.KanaHelper.ConvertKataToHira(thisKana)})";
                        }
                    }
                }
                // Advances for kana characters too, which is why K needs a part per KJ character,
                // not per kanji.
                kanaIndex += 1;
            });

            // Flushes kana that follow the last kanji.
            if (!string.IsNullOrEmpty(kanaBuildString))
            {
                returnString += kanaBuildString;
            }

            // Every ñ placeholder becomes the full K, periods included; e.g. a three-kanji KJ with
            // K "あ.い" leaves the third kanji's bracket holding "あ.い".
            returnString = returnString.Replace("ñ", k);

            return returnString;
        }

        /// <summary>
        /// Builds extra candidate readings for one kanji from its raw reading list, based on where
        /// the kanji sits in KJ. Readings are grouped into plain ones, ones ending or starting with
        /// a hyphen, and ones containing a period; a reading can fall into more than one group.
        /// Plain readings also generate voiced and small-tsu variants, and every candidate passes a
        /// position test before it is returned or, if it still holds a period, checked against the
        /// text that follows the kanji.
        /// </summary>
        private static List<string> CheckIfConditionalReadingMatch(bool onReadings, List<string> readings, string thisKanji, string thisKana, int kanaIndex, string kj, string k)
        {
            var returnList = new List<string>();
            //looking for special cases and adding options for validation
            var nonSpecials = readings.Where(o => !o.Contains(".") && !o.Contains("-")).ToList();
            var suffix = readings.Where(o => o.EndsWith("-")).ToList();
            var prefix = readings.Where(o => o.StartsWith("-")).ToList();
            var kanaReqs = readings.Where(o => o.Contains(".")).ToList();

            var tempSuffixes = new List<string>();
            var tempPrefixes = new List<string>();
            var tempKanaReqs = new List<string>();

            // Voiced variants are built with a leading hyphen, e.g. "こう" gives "-ごう", so they go
            // through the same not-first-position test as hyphen-prefixed readings.
            nonSpecials.ForEach(o =>
            {
                string remainder = o.Length > 1 ? o.Substring(1) : "";
                if (o.StartsWith("こ"))
                {
                    tempSuffixes.Add($"-ご{remainder}");
                }
                if (o.StartsWith("コ"))
                {
                    tempSuffixes.Add($"-ゴ{remainder}");
                }
                if (o.StartsWith("ふ"))
                {
                    tempSuffixes.Add($"-ぶ{remainder}");
                }
                if (o.StartsWith("ふ"))
                {
                    tempSuffixes.Add($"-ぷ{remainder}");
                }
                if (o.StartsWith("フ"))
                {
                    tempSuffixes.Add($"-ブ{remainder}");
                }
                if (o.StartsWith("フ"))
                {
                    tempSuffixes.Add($"-プ{remainder}");
                }
                if (o.StartsWith("ほ"))
                {
                    tempSuffixes.Add($"-ぼ{remainder}");
                }
                if (o.StartsWith("ほ"))
                {
                    tempSuffixes.Add($"-ぽ{remainder}");
                }
                if (o.StartsWith("ホ"))
                {
                    tempSuffixes.Add($"-ポ{remainder}");
                }
                if (o.StartsWith("ホ"))
                {
                    tempSuffixes.Add($"-ボ{remainder}");
                }
                if (o.StartsWith("ひ"))
                {
                    tempSuffixes.Add($"-び{remainder}");
                }
                if (o.StartsWith("ひ"))
                {
                    tempSuffixes.Add($"-ぴ{remainder}");
                }
                if (o.StartsWith("ヒ"))
                {
                    tempSuffixes.Add($"-ビ{remainder}");
                }
                if (o.StartsWith("ヒ"))
                {
                    tempSuffixes.Add($"-ピ{remainder}");
                }

                if (o.StartsWith("そ"))
                {
                    tempSuffixes.Add($"-ぞ{remainder}");
                }
                if (o.StartsWith("ソ"))
                {
                    tempSuffixes.Add($"-ゾ{remainder}");
                }

                if (o.StartsWith("か"))
                {
                    tempSuffixes.Add($"-が{remainder}");
                }
                if (o.StartsWith("カ"))
                {
                    tempSuffixes.Add($"-ガ{remainder}");
                }
                if (o.StartsWith("き"))
                {
                    tempSuffixes.Add($"-ぎ{remainder}");
                }
                if (o.StartsWith("キ"))
                {
                    tempSuffixes.Add($"-ギ{remainder}");
                }
                if (o.StartsWith("く"))
                {
                    tempSuffixes.Add($"-ぐ{remainder}");
                }
                if (o.StartsWith("ク"))
                {
                    tempSuffixes.Add($"-グ{remainder}");
                }

                if (o.StartsWith("は"))
                {
                    tempSuffixes.Add($"-ば{remainder}");
                }
                if (o.StartsWith("ハ"))
                {
                    tempSuffixes.Add($"-バ{remainder}");
                }
                if (o.StartsWith("は"))
                {
                    tempSuffixes.Add($"-ぱ{remainder}");
                }
                if (o.StartsWith("ハ"))
                {
                    tempSuffixes.Add($"-パ{remainder}");
                }


                if (o.StartsWith("ち"))
                {
                    tempSuffixes.Add($"-じ{remainder}");
                }
                if (o.StartsWith("チ"))
                {
                    tempSuffixes.Add($"-ジ{remainder}");
                }

                if (o.StartsWith("し"))
                {
                    tempSuffixes.Add($"-じ{remainder}");
                }
                if (o.StartsWith("シ"))
                {
                    tempSuffixes.Add($"-ジ{remainder}");
                }

                if (o.StartsWith("さ"))
                {
                    tempSuffixes.Add($"-ざ{remainder}");
                }
                if (o.StartsWith("サ"))
                {
                    tempSuffixes.Add($"-ザ{remainder}");
                }

                if (o.StartsWith("と"))
                {
                    tempSuffixes.Add($"-ど{remainder}");
                }
                if (o.StartsWith("ト"))
                {
                    tempSuffixes.Add($"-ド{remainder}");
                }

                if (o.StartsWith("た"))
                {
                    tempSuffixes.Add($"-だ{remainder}");
                }
                if (o.StartsWith("タ"))
                {
                    tempSuffixes.Add($"-ダ{remainder}");
                }

                if (o.StartsWith("せ"))
                {
                    tempSuffixes.Add($"-ぜ{remainder}");
                }
                if (o.StartsWith("セ"))
                {
                    tempSuffixes.Add($"-ゼ{remainder}");
                }

                // Small-tsu candidates end with a hyphen: the full reading plus small tsu in both
                // scripts, and for multi-character readings the last character replaced by ッ for
                // on readings or っ for kun readings, e.g. kun "かく" also yields "かっ-".
                tempPrefixes.Add($"{o}っ-");
                tempPrefixes.Add($"{o}ッ-");

                if (o.Length > 1 & onReadings)
                {
                    tempPrefixes.Add($"{o.Substring(0, o.Length - 1)}ッ-");
                }

                if (o.Length > 1 && !onReadings)
                {
                    tempPrefixes.Add($"{o.Substring(0, o.Length - 1)}っ-");
                }
            });

            suffix.ForEach(o =>
            {
                // Readings ending in a hyphen only apply when the kanji's first occurrence is not
                // the last character of KJ.
                if (kj.IndexOf(thisKanji) < kj.Length - 1)
                {
                    var oNoSuffix = o.Without("-");
                    if (oNoSuffix.Contains("."))
                    {
                        tempKanaReqs.Add(oNoSuffix);
                    }
                    else
                    {
                        returnList.Add(oNoSuffix);
                    }
                }
            });

            tempPrefixes.ForEach(o =>
            {
                if (kj.IndexOf(thisKanji) < kj.Length - 1)
                {
                    var oNoSuffix = o.Without("-");
                    if (oNoSuffix.Contains("."))
                    {
                        tempKanaReqs.Add(oNoSuffix);
                    }
                    else
                    {
                        returnList.Add(oNoSuffix);
                    }
                }
            });

            prefix.ForEach(o =>
            {
                // Hyphen-prefixed readings only apply when the kanji's last occurrence is not the
                // first character of KJ; because positions come from IndexOf and LastIndexOf, a
                // kanji appearing twice passes both tests at every occurrence.
                if (kj.LastIndexOf(thisKanji) > 0)
                {
                    var oNoPrefix = o.Without("-");
                    if (oNoPrefix.Contains("."))
                    {
                        tempKanaReqs.Add(oNoPrefix);
                    }
                    else
                    {
                        returnList.Add(oNoPrefix);
                    }
                }
            });

            tempSuffixes.ForEach(o =>
            {
                if (kj.LastIndexOf(thisKanji) > 0)
                {
                    var oNoPrefix = o.Without("-");
                    if (oNoPrefix.Contains("."))
                    {
                        tempKanaReqs.Add(oNoPrefix);
                    }
                    else
                    {
                        returnList.Add(oNoPrefix);
                    }
                }
            });

            // Each period reading splits into the kana before the period and the text that must
            // follow the kanji in KJ; e.g. "た.べる" in "食べる" yields "た" when the current part is
            // "た", since the text after the kanji starts with "べる". Every entry here holds a
            // period, so parts[1] exists.
            kanaReqs.ForEach(o =>
            {
                var parts = o.Split(".").ToList();
                var kanaReq = parts[0];
                var textReq = parts[1];
                var thisKanjiIndex = kj.IndexOf(thisKanji);
                var remainderString = kj.Length > thisKanjiIndex + 1 ? kj.Substring(thisKanjiIndex + 1) : "";

                if (kanaReq == thisKana && remainderString.StartsWith(textReq))
                {
                    returnList.Add(kanaReq);
                }
            });

            // Same test for candidates that still carried a period after Without("-").
            tempKanaReqs.ForEach(o =>
            {
                var parts = o.Split(".").ToList();
                var kanaReq = parts[0];
                var textReq = parts[1];
                var thisKanjiIndex = kj.IndexOf(thisKanji);
                var remainderString = kj.Length > thisKanjiIndex + 1 ? kj.Substring(thisKanjiIndex + 1) : "";

                if (kanaReq == thisKana && remainderString.StartsWith(textReq))
                {
                    returnList.Add(kanaReq);
                }
            });


            // Duplicates are not removed, which does not change the caller's FirstOrDefault or
            // Contains result.
            return returnList;
        }
    }
}
