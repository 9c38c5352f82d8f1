/*
 * Builds Japanese conjugation tables from a Verb's dictionary form and prints them to the console.
 * GetConjugationsForVerb splits the dictionary form into everything but the last character and the
 * last character, then picks one builder per VerbType. Each builder returns a new list of VerbForm
 * entries, each pairing Japanese text, an English gloss and a VerbTense. The godan builder uses
 * ShiftedSound to move the final kana into another vowel row. The printing methods look up one
 * entry per tense, taking the first match, and lay the results out in 20-character columns under a
 * 70-character banner.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using J5.Extensions;
using J5.Model.SQLEntities;

namespace J5.Model
{
    public static class VerbForms
    {

        /// <summary>
        /// Prints charts for one godan and one ichidan sample verb. With showAll false only the
        /// polite, plain and て rows appear; the invitation, offer, progressive, connector and stem
        /// rows are skipped.
        /// </summary>
        public static void TestChart()
        {
            bool showAll = false;
            VerbChartPractice(new Verb("読む", VerbType.GoDan, "を", "read", "reads", "read", "read", "reading"), showAll);
            VerbChartPractice(new Verb("食べる", VerbType.Ichidan, "を", "eat", "eats", "ate", "eaten", "eating"), showAll);
        }




        /// <summary>
        /// Prints a three-column grid of label, affirmative and negative. Every cell is fetched by
        /// tense through GetVerbFormJ or GetVerbFormE, so a tense missing from verb.Forms prints as
        /// a blank cell instead of failing.
        /// </summary>
        public static void VerbChartPractice(Verb verb, bool showAll)
        {
            GetConjugationsForVerb(verb);
            Console.WriteLine("======================================================================");
            Console.WriteLine(Center(verb.DictionaryForm ?? ""));
            Console.WriteLine(Center(verb.EngInfinitive ?? ""));
            Console.WriteLine("");
            Console.WriteLine(PadRight("", 20) + PadRight("Affirmative", 20) + PadRight("Negative", 20));
            Console.WriteLine(PadRight("Non-past", 20) + PadRight(GetVerbFormJ(verb, VerbTense.longFormPos), 20) + PadRight(GetVerbFormJ(verb, VerbTense.longFormNeg), 20));
            // The plain non-past affirmative cell is the dictionary form itself, not a generated
            // entry. Unlike the centred header it has no ?? fallback, so DictionaryForm must be
            // non-null here because PadRight reads its Length.
            Console.WriteLine(PadRight("", 20) + PadRight(verb.DictionaryForm, 20) + PadRight(GetVerbFormJ(verb, VerbTense.shortFormPresentNeg), 20));
            Console.WriteLine(PadRight("", 20) + PadRight(GetVerbFormE(verb, VerbTense.longFormPos), 20) + PadRight(GetVerbFormE(verb, VerbTense.longFormNeg), 20));
            Console.WriteLine("");
            Console.WriteLine(PadRight("Past", 20) + PadRight(GetVerbFormJ(verb, VerbTense.longFormPastPos), 20) + PadRight(GetVerbFormJ(verb, VerbTense.longFormPastNeg), 20));
            Console.WriteLine(PadRight("", 20) + PadRight(GetVerbFormJ(verb, VerbTense.shortFormPastPos), 20) + PadRight(GetVerbFormJ(verb, VerbTense.shortFormPastNeg), 20));
            Console.WriteLine(PadRight("", 20) + PadRight(GetVerbFormE(verb, VerbTense.longFormPastPos), 20) + PadRight(GetVerbFormE(verb, VerbTense.longFormPastNeg), 20));
            if (showAll) Console.WriteLine("");
            if (showAll) Console.WriteLine(PadRight("Long - Invitation", 20) + PadRight(GetVerbFormJ(verb, VerbTense.longFormInvitation), 20));
            if (showAll) Console.WriteLine(PadRight("Long - Offer", 20) + PadRight(GetVerbFormJ(verb, VerbTense.longFormOffer), 20));
            Console.WriteLine("");
            // The て row fills only the affirmative column; the progressive rows shown under
            // showAll fill both columns.
            Console.WriteLine(PadRight("て", 20) + PadRight(GetVerbFormJ(verb, VerbTense.teForm), 20));
            if (showAll) Console.WriteLine(PadRight("て - In Prog", 20) + PadRight(GetVerbFormJ(verb, VerbTense.teFormInProgressPos), 20) + PadRight(GetVerbFormJ(verb, VerbTense.teFormInProgressNeg), 20));
            if (showAll) Console.WriteLine(PadRight("て - Past In Prog", 20) + PadRight(GetVerbFormJ(verb, VerbTense.teFormInProgressPastPos), 20) + PadRight(GetVerbFormJ(verb, VerbTense.teFormInProgressPastNeg), 20));
            if (showAll) Console.WriteLine("");
            if (showAll) Console.WriteLine(PadRight("Sent - Connector", 20) + PadRight(GetVerbFormJ(verb, VerbTense.sentenceConnector), 20));
            if (showAll) Console.WriteLine(PadRight("Stem", 20) + PadRight(GetVerbFormJ(verb, VerbTense.verbStem), 20));
            Console.WriteLine("======================================================================");
        }

        /// <summary>
        /// Centres text in a 70-character line by adding one space on each side per pass. Integer
        /// division loses a space for odd gaps: a 2-character form gets 34 passes and ends exactly
        /// 70 wide, while a 3-character one gets 33 passes and ends 69 wide. Text of 69 characters
        /// or more gives a padCount of zero, or a negative one past 70, so it comes back unchanged.
        /// </summary>
        private static string Center(string inString)
        {
            var padCount = (70 - inString.Length) / 2;
            string outString = inString;
            for (var i = 0; i < padCount; i++)
            {
                outString = " " + outString + " ";
            }
            return outString;
        }

        /// <summary>
        /// Appends spaces until the string reaches padLength. A longer string is returned as is,
        /// not truncated, so an overlong cell pushes the later columns to the right. A null
        /// argument throws on Length.
        /// </summary>
        private static string PadRight(string inString, int padLength)
        {
            var padCount = padLength - inString.Length;
            string outString = inString;
            for (var i = 0; i < padCount; i++)
            {
                outString = outString + " ";
            }
            return outString;
        }

        /// <summary>
        /// Returns the Japanese text of the first entry in verb.Forms whose tense matches, or an
        /// empty string when none does. Taking the first match matters when a list holds a tense
        /// twice; the kuru builder, for one, adds two verbStem entries.
        /// </summary>
        private static string GetVerbFormJ(Verb verb, VerbTense verbTense)
        {
            var verbForm = verb.Forms.Where(o => o.tense == verbTense).FirstOrDefault();
            if (verbForm == null) return "";
            return verbForm.J;
        }

        /// <summary>
        /// Does the same first-match lookup as GetVerbFormJ but returns the English gloss.
        /// </summary>
        private static string GetVerbFormE(Verb verb, VerbTense verbTense)
        {
            var verbForm = verb.Forms.Where(o => o.tense == verbTense).FirstOrDefault();
            if (verbForm == null) return "";
            return verbForm.E;
        }

        /// <summary>
        /// Prints the freshly built list in the order the builder added its entries, one line per
        /// form with its tense description, Japanese text and gloss. An unsupported VerbType prints
        /// only the banners and the heading.
        /// </summary>
        public static void PrintAllVerbForms(Verb verb)
        {
            var vforms = GetConjugationsForVerb(verb);
            Console.WriteLine("=====================================================================");
            Console.WriteLine(verb.DictionaryForm + " - to " + verb.EngInfinitive);
            Console.WriteLine("");
            vforms.ForEach(o => Console.WriteLine(o.tense.ToDescription() + " - " + o.J + " - " + o.E));
            Console.WriteLine("=====================================================================");
        }

        /// <summary>
        /// Picks the builder by VerbType and returns its list. A VerbType without a case gets an
        /// empty list.
        /// </summary>
        public static List<VerbForm> GetConjugationsForVerb(Verb verb)
        {
            // Splits off the last character: for 読む, stem is 読 and finalChar is む; for 食べる, stem
            // is 食べ. An empty dictionary form makes Substring throw. The suru builder ignores this
            // stem and cuts two characters itself.
            var stem = verb.DictionaryForm.Substring(0, verb.DictionaryForm.Length - 1);
            var finalChar = verb.DictionaryForm.Substring(verb.DictionaryForm.Length - 1, 1);
            switch (verb.VerbType)
            {
                case VerbType.GoDan:
                    return GetConjugationsForGodanVerb(verb, stem, finalChar);
                case VerbType.Ichidan:
                    return GetConjugationsForIchidanVerb(verb, stem);
                case VerbType.Suru:
                    return GetConjugationsForSuru(verb);
                case VerbType.Kuru:
                    return GetConjugationsForKuru(verb, stem);
                default:
                    return new List<VerbForm>();
            }
        }

        /// <summary>
        /// Builds godan forms. Polite, desire, potential and connector forms add a suffix to the
        /// stem plus the final kana shifted by ShiftedSound, so 読 + み + ます gives 読みます. The て and
        /// plain past forms follow the final kana's group instead, so a final kana outside the
        /// switch cases adds none of those six entries.
        /// </summary>
        private static List<VerbForm> GetConjugationsForGodanVerb(Verb verb, string stem, string finalChar)
        {
            var forms = new List<VerbForm>();
            // Drops the last two characters so that the 行く branch can rebuild the verb around 行.
            // For 行く this gives an empty kanjiStem and 行って; for 出て行く it gives 出て and 出て行って.
            var kanjiStem = verb.DictionaryForm.Substring(0, verb.DictionaryForm.Length - 2);
            // When finalChar has no mapping, ShiftedSound returns null, and C# string
            // concatenation treats null as empty. The result is then the stem plus the suffix,
            // without the final kana, rather than an exception.
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "ます", "someone " + verb.EngThirdPerson, VerbTense.longFormPos));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "ません", "someone doesn't " + verb.EngInfinitive, VerbTense.longFormNeg));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "ました", "someone " + verb.EngPastSimple, VerbTense.longFormPastPos));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "ませんでした", "someone didn't " + verb.EngInfinitive, VerbTense.longFormPastNeg));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "ましょう", "lets " + verb.EngInfinitive, VerbTense.longFormInvitation));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "ましょうか", "shall I " + verb.EngInfinitive + "?", VerbTense.longFormOffer));
            // Groups verbs by final kana. う, つ and る take っ. む, ぶ and ぬ take ん with the voiced で
            // and だ. く takes い. ぐ takes い with で and だ. す takes し. For example, 読む falls in the む
            // group and gives 読んで and 読んだ.
            switch (finalChar)
            {
                case "う":
                case "つ":
                case "る":
                    forms.Add(new VerbForm(stem + "って", verb.EngInfinitive + " (て form)", VerbTense.teForm));
                    forms.Add(new VerbForm(stem + "っています", verb.EngGerund ?? "", VerbTense.teFormInProgressPos));
                    forms.Add(new VerbForm(stem + "っていません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg));
                    forms.Add(new VerbForm(stem + "っていました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos));
                    forms.Add(new VerbForm(stem + "っていませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg));
                    forms.Add(new VerbForm(stem + "った", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos));
                    break;
                case "む":
                case "ぶ":
                case "ぬ":
                    forms.Add(new VerbForm(stem + "んで", verb.EngInfinitive + " (て form)", VerbTense.teForm));
                    forms.Add(new VerbForm(stem + "んでいます", verb.EngGerund ?? "", VerbTense.teFormInProgressPos));
                    forms.Add(new VerbForm(stem + "んでいません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg));
                    forms.Add(new VerbForm(stem + "んでいました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos));
                    forms.Add(new VerbForm(stem + "んでいませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg));
                    forms.Add(new VerbForm(stem + "んだ", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos));
                    break;
                case "く":
                    var last2 = verb.DictionaryForm.Substring(verb.DictionaryForm.Length - 2, 2);
                    // A verb ending in 行く is the exception to the く rule and takes 行って and 行った
                    // instead of い.
                    if (last2 == "行く")
                    {
                        forms.Add(new VerbForm(kanjiStem + "行って", verb.EngInfinitive + " (て form)", VerbTense.teForm));
                        forms.Add(new VerbForm(kanjiStem + "行っています", verb.EngGerund ?? "", VerbTense.teFormInProgressPos));
                        forms.Add(new VerbForm(kanjiStem + "行っていません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg));
                        forms.Add(new VerbForm(kanjiStem + "行っていました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos));
                        forms.Add(new VerbForm(kanjiStem + "行っていませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg));
                        forms.Add(new VerbForm(kanjiStem + "行った", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos));
                    }
                    else
                    {
                        forms.Add(new VerbForm(stem + "いて", verb.EngInfinitive + " (て form)", VerbTense.teForm));
                        forms.Add(new VerbForm(stem + "いています", verb.EngGerund ?? "", VerbTense.teFormInProgressPos));
                        forms.Add(new VerbForm(stem + "いていません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg));
                        forms.Add(new VerbForm(stem + "いていました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos));
                        forms.Add(new VerbForm(stem + "いていませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg));
                        forms.Add(new VerbForm(stem + "いた", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos));
                    }
                    break;
                case "ぐ":
                    forms.Add(new VerbForm(stem + "いで", verb.EngInfinitive + " (て form)", VerbTense.teForm));
                    forms.Add(new VerbForm(stem + "いでいます", verb.EngGerund ?? "", VerbTense.teFormInProgressPos));
                    forms.Add(new VerbForm(stem + "いでいません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg));
                    forms.Add(new VerbForm(stem + "いでいました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos));
                    forms.Add(new VerbForm(stem + "いでいませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg));
                    forms.Add(new VerbForm(stem + "いだ", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos));
                    break;
                case "す":
                    forms.Add(new VerbForm(stem + "して", verb.EngInfinitive + " (て form)", VerbTense.teForm));
                    forms.Add(new VerbForm(stem + "しています", verb.EngGerund ?? "", VerbTense.teFormInProgressPos));
                    forms.Add(new VerbForm(stem + "していません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg));
                    forms.Add(new VerbForm(stem + "していました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos));
                    forms.Add(new VerbForm(stem + "していませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg));
                    forms.Add(new VerbForm(stem + "した", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos));
                    break;
            }
            // The sentence connector is the い-row form with no suffix, e.g. 読み. The verbStem entry
            // that follows is the stem without the final kana, e.g. 読.
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い"), "sentence connector", VerbTense.sentenceConnector));
            forms.Add(new VerbForm(stem ?? "", verb.EngInfinitive ?? "", VerbTense.verbStem));
            // These are exact matches only. ある takes the irregular ない and なかった instead of the
            // regular あらない. Any other verb ending in ある falls through to the general rule.
            if (verb.DictionaryForm == "ある")
            {
                forms.Add(new VerbForm("ない", "(inform.) something doesn't exist", VerbTense.shortFormPresentNeg));
                forms.Add(new VerbForm("なかった", "(inform.) something didn't exist", VerbTense.shortFormPastNeg));
            }
            else if (verb.DictionaryForm == "興味がある")
            {
                // 興味がある gets only a present negative entry, so a lookup of its shortFormPastNeg
                // returns an empty string.
                forms.Add(new VerbForm("興味がない", "(inform.) someone doesn't " + verb.EngInfinitive, VerbTense.shortFormPresentNeg));
            }
            else
            {
                // The general plain negative uses the あ row, where う maps to わ: 買う gives 買 + わ +
                // ない = 買わない, and 読む gives 読まない.
                forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "あ") + "ない", "(inform.) someone doesn't " + verb.EngInfinitive, VerbTense.shortFormPresentNeg));
                forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "あ") + "なかった", "(inform.) someone didn't " + verb.EngInfinitive, VerbTense.shortFormPastNeg));
            }

            // The desire forms use the い row: 読む gives 読みたい, 読みたくない and 読みたかった.
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "たい", "want to " + verb.EngInfinitive, VerbTense.taiFormPresentPos));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "たくない", "doesn't want to " + verb.EngInfinitive, VerbTense.taiFormPresentNeg));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "たかった", "wanted to " + verb.EngInfinitive, VerbTense.taiFormPastPos));
            // The potential forms use the え row: 読む gives 読めます and 読めません, and the informal 読める and
            // 読めない.
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "え") + "ます", "can " + verb.EngInfinitive, VerbTense.potential));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "え") + "ません", "can't " + verb.EngInfinitive, VerbTense.potentialNeg));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "え") + "る", "(inform) can " + verb.EngInfinitive, VerbTense.potentialInformal));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "え") + "ない", "(inform) can't " + verb.EngInfinitive, VerbTense.potentialInformalNeg));
            // Both seems entries add そう, to the い row for 読みそう and to the え row for 読めそう.
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "い") + "そう", "can " + verb.EngInfinitive, VerbTense.seems));
            forms.Add(new VerbForm(stem + ShiftedSound(finalChar, "え") + "そう", "seems it can " + verb.EngInfinitive, VerbTense.potentialSeems));
            return forms;
        }

        /// <summary>
        /// Builds ichidan forms by adding each suffix straight to the stem, because the final る is
        /// simply dropped: 食べ + ます gives 食べます, and 食べ + られる gives 食べられる. This list has no
        /// sentenceConnector, potential negative, informal potential or seems entries.
        /// </summary>
        private static List<VerbForm> GetConjugationsForIchidanVerb(Verb verb, string stem)
        {
            return new List<VerbForm>()
            {
                new VerbForm(stem + "ます", "someone " + verb.EngThirdPerson, VerbTense.longFormPos),
                new VerbForm(stem + "ません", "someone doesn't " + verb.EngInfinitive, VerbTense.longFormNeg),
                new VerbForm(stem + "ました", "someone " + verb.EngPastSimple, VerbTense.longFormPastPos),
                new VerbForm(stem + "ませんでした", "someone didn't " + verb.EngInfinitive, VerbTense.longFormPastNeg),
                new VerbForm(stem + "ましょう","lets " + verb.EngInfinitive, VerbTense.longFormInvitation),
                new VerbForm(stem + "ましょうか", "shall I " + verb.EngInfinitive + "?", VerbTense.longFormOffer),
                new VerbForm(stem + "て", verb.EngInfinitive + " (て form)", VerbTense.teForm),
                new VerbForm(stem + "ています", verb.EngGerund ?? "", VerbTense.teFormInProgressPos),
                new VerbForm(stem + "ていません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg),
                new VerbForm(stem + "ていました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos),
                new VerbForm(stem + "ていませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg),
                new VerbForm(stem ?? "", verb.EngInfinitive ?? "", VerbTense.verbStem),
                new VerbForm(stem + "ない", "(inform.) someone doesn't " + verb.EngInfinitive, VerbTense.shortFormPresentNeg),
                new VerbForm(stem + "た", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos),
                new VerbForm(stem + "なかった", "(inform.) someone didn't " + verb.EngInfinitive, VerbTense.shortFormPastNeg),
                new VerbForm(stem + "たい", "want to " + verb.EngInfinitive, VerbTense.taiFormPresentPos),
                new VerbForm(stem + "たくない", "doesn't want to " + verb.EngInfinitive, VerbTense.taiFormPresentNeg),
                new VerbForm(stem + "たかった", "wanted to " + verb.EngInfinitive, VerbTense.taiFormPastPos),
                new VerbForm(stem + "られる", "can " + verb.EngInfinitive, VerbTense.potential)
            };
        }

        /// <summary>
        /// Builds suru forms by taking its own stem, two characters shorter: 勉強する gives 勉強, then
        /// 勉強します, 勉強して and 勉強できる. A bare する gives an empty stem and forms such as します. A dictionary
        /// form shorter than two characters makes Substring throw.
        /// </summary>
        private static List<VerbForm> GetConjugationsForSuru(Verb verb)
        {
            var forms = new List<VerbForm>();
            var stem = verb.DictionaryForm.Substring(0, verb.DictionaryForm.Length - 2);
            forms.Add(new VerbForm(stem + "します", "someone " + verb.EngThirdPerson, VerbTense.longFormPos));
            forms.Add(new VerbForm(stem + "しません", "someone doesn't " + verb.EngInfinitive, VerbTense.longFormNeg));
            forms.Add(new VerbForm(stem + "しました", "someone " + verb.EngPastSimple, VerbTense.longFormPastPos));
            forms.Add(new VerbForm(stem + "しませんでした", "someone didn't " + verb.EngInfinitive, VerbTense.longFormPastNeg));
            forms.Add(new VerbForm(stem + "しましょう", "lets " + verb.EngInfinitive, VerbTense.longFormInvitation));
            forms.Add(new VerbForm(stem + "しましょうか", "shall I " + verb.EngInfinitive + "?", VerbTense.longFormOffer));
            forms.Add(new VerbForm(stem + "して", verb.EngInfinitive + " (て form)", VerbTense.teForm));
            forms.Add(new VerbForm(stem + "しています", verb.EngGerund ?? "", VerbTense.teFormInProgressPos));
            forms.Add(new VerbForm(stem + "していません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg));
            forms.Add(new VerbForm(stem + "していました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos));
            forms.Add(new VerbForm(stem + "していませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg));
            forms.Add(new VerbForm(stem + "し", verb.EngInfinitive ?? "", VerbTense.verbStem));
            forms.Add(new VerbForm(stem + "しない", "(inform.) someone doesn't " + verb.EngInfinitive, VerbTense.shortFormPresentNeg));
            forms.Add(new VerbForm(stem + "した", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos));
            forms.Add(new VerbForm(stem + "しなかった", "(inform.) someone didn't " + verb.EngInfinitive, VerbTense.shortFormPastNeg));
            forms.Add(new VerbForm(stem + "したい", "want to " + verb.EngInfinitive, VerbTense.taiFormPresentPos));
            forms.Add(new VerbForm(stem + "したくない", "doesn't want to " + verb.EngInfinitive, VerbTense.taiFormPresentNeg));
            forms.Add(new VerbForm(stem + "できる", "can " + verb.EngInfinitive, VerbTense.potential));
            return forms;
        }

        /// <summary>
        /// Builds kuru forms, whose stem vowel changes. The polite, て and plain past forms use き;
        /// the plain negatives and the potential use こ. For kana input such as くる, this gives きます,
        /// きた, こない and こられる, and 持ってくる gives 持ってきます and 持ってこない.
        /// </summary>
        private static List<VerbForm> GetConjugationsForKuru(Verb verb, string stem)
        {
            var forms = new List<VerbForm>();
            // Only the exact string 来る keeps 来 for both stems, since its kanji spelling does not
            // change. A longer verb ending in 来 takes the kana path, which replaces the last stem
            // character with こ or き. A one-character non-kanji dictionary form leaves an empty
            // stem, and Substring then throws.
            var containsKanji = (verb.DictionaryForm == "来る");
            var irregularStem = containsKanji ? stem : stem.Substring(0, stem.Length - 1) + "こ";
            var politeStem = containsKanji ? stem : stem.Substring(0, stem.Length - 1) + "き";
            forms.Add(new VerbForm(politeStem + "ます", "someone " + verb.EngThirdPerson, VerbTense.longFormPos));
            forms.Add(new VerbForm(politeStem + "ません", "someone doesn't " + verb.EngInfinitive, VerbTense.longFormNeg));
            forms.Add(new VerbForm(politeStem + "ました", "someone " + verb.EngPastSimple, VerbTense.longFormPastPos));
            forms.Add(new VerbForm(politeStem + "ませんでした", "someone didn't " + verb.EngInfinitive, VerbTense.longFormPastNeg));
            forms.Add(new VerbForm(politeStem + "ましょう", "lets " + verb.EngInfinitive, VerbTense.longFormInvitation));
            forms.Add(new VerbForm(politeStem + "ましょうか", "shall I " + verb.EngInfinitive + "?", VerbTense.longFormOffer));
            forms.Add(new VerbForm(politeStem + "て", verb.EngInfinitive + " (て form)", VerbTense.teForm));
            forms.Add(new VerbForm(politeStem + "ています", verb.EngGerund ?? "", VerbTense.teFormInProgressPos));
            forms.Add(new VerbForm(politeStem + "ていません", "not " + verb.EngGerund, VerbTense.teFormInProgressNeg));
            forms.Add(new VerbForm(politeStem + "ていました", "was " + verb.EngGerund, VerbTense.teFormInProgressPastPos));
            forms.Add(new VerbForm(politeStem + "ていませんでした", "was not " + verb.EngGerund, VerbTense.teFormInProgressPastNeg));
            forms.Add(new VerbForm(stem ?? "", verb.EngInfinitive ?? "", VerbTense.verbStem));
            // Adds a second verbStem entry that ends in こ. A lookup by tense takes the first
            // match, so it returns the plain stem added just above.
            forms.Add(new VerbForm(stem + "こ", verb.EngInfinitive ?? "", VerbTense.verbStem));
            forms.Add(new VerbForm(irregularStem + "ない", "(inform.) someone doesn't " + verb.EngInfinitive, VerbTense.shortFormPresentNeg));
            forms.Add(new VerbForm(politeStem + "た", "(inform.) someone " + verb.EngPastSimple, VerbTense.shortFormPastPos));
            forms.Add(new VerbForm(irregularStem + "なかった", "(inform.) someone didn't " + verb.EngInfinitive, VerbTense.shortFormPastNeg));
            forms.Add(new VerbForm(irregularStem + "られる", "can " + verb.EngInfinitive, VerbTense.potential));
            return forms;
        }

        /// <summary>
        /// Maps a godan final kana to the same consonant in the vowel row named by finalSound,
        /// which is い, あ or え: む becomes み, ま or め, and う becomes い, わ or え. Any other final kana,
        /// or any other target row, returns null.
        /// </summary>
        private static string ShiftedSound(string inSound, string finalSound)
        {
            //Shift from base kana to い for sentence connector
            if (finalSound == "い")
            {
                if (inSound == "う")
                {
                    return "い";
                }
                else if (inSound == "く")
                {
                    return "き";
                }
                else if (inSound == "す")
                {
                    return "し";
                }
                else if (inSound == "つ")
                {
                    return "ち";
                }
                else if (inSound == "ぬ")
                {
                    return "に";
                }
                else if (inSound == "む")
                {
                    return "み";
                }
                else if (inSound == "る")
                {
                    return "り";
                }
                else if (inSound == "ぐ")
                {
                    return "ぎ";
                }
                else if (inSound == "ぶ")
                {
                    return "び";
                }
            }
            //Shift from base kana to あ for negative forms
            else if (finalSound == "あ")
            {
                if (inSound == "う")
                {
                    return "わ";
                }
                else if (inSound == "く")
                {
                    return "か";
                }
                else if (inSound == "す")
                {
                    return "さ";
                }
                else if (inSound == "つ")
                {
                    return "た";
                }
                else if (inSound == "ぬ")
                {
                    return "な";
                }
                else if (inSound == "む")
                {
                    return "ま";
                }
                else if (inSound == "る")
                {
                    return "ら";
                }
                else if (inSound == "ぐ")
                {
                    return "が";
                }
                else if (inSound == "ぶ")
                {
                    return "ば";
                }
            }
            //Shift from base kana to え for potential form
            else if (finalSound == "え")
            {
                if (inSound == "う")
                {
                    return "え";
                }
                else if (inSound == "く")
                {
                    return "け";
                }
                else if (inSound == "す")
                {
                    return "せ";
                }
                else if (inSound == "つ")
                {
                    return "て";
                }
                else if (inSound == "ぬ")
                {
                    return "ね";
                }
                else if (inSound == "む")
                {
                    return "め";
                }
                else if (inSound == "る")
                {
                    return "れ";
                }
                else if (inSound == "ぐ")
                {
                    return "げ";
                }
                else if (inSound == "ぶ")
                {
                    return "べ";
                }
            }
            return null;
        }

    }
}
