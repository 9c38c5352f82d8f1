/*
 * Builds conjugation tables for Japanese adjectives and prints them to the console.
 * GetConjugationsForAdj derives a stem from the dictionary form and picks a builder by AdjType;
 * each builder returns one AdjForm per tense, pairing Japanese text J with an English gloss E.
 * AdjChartPractice lays out a fixed-width grid by looking up single tenses in the adjective's
 * Forms list through GetFormJ and GetFormE. PrintAllAdjForms prints every generated form in list
 * order. PadRight and Center pad with spaces but never truncate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using J5.Extensions;

namespace J5.Model
{
    /// <summary>
    /// One conjugated form: J holds the Japanese text, E the English gloss (empty for the connector
    /// form), and tense names the chart slot it fills.
    /// </summary>
    public class AdjForm
    {
        public string J;
        public string E;
        public AdjTense tense;
        
        /// <summary>
        /// Groups tenses into a register label. Any other tense, such as teForm, seems, stem or
        /// dictionary, gives an empty string.
        /// </summary>
        public string Note
        {
            get
            {
                switch (tense)
                {
                    case AdjTense.keigoNeg:
                    case AdjTense.keigoPastNeg:
                        return "Keigo";
                    case AdjTense.longFormPos:
                    case AdjTense.longFormNeg:
                    case AdjTense.longFormPastPos:
                    case AdjTense.longFormPastNeg:
                        return "Long";
                    case AdjTense.shortPos:
                    case AdjTense.shortNeg:
                    case AdjTense.shortPastPos:
                    case AdjTense.shortPastNeg:
                        return "Short";
                    default:
                        return "";
                }
            }
        }
        
        public AdjForm(string j, string e, AdjTense tense)
        {
            J = j;
            E = e;
            this.tense = tense;
        }
    }
    
    public static class AdjForms
    {
        /// <summary>
        /// Prints sample charts for one い adjective and one な adjective.
        /// </summary>
        public static void TestChart()
        {
            var sample = false;
            AdjChartPractice(new Adjective("寒い", "cold", AdjType.い), sample);
            AdjChartPractice(new Adjective("元気", "healthy", AdjType.な), sample);
        }

        /// <summary>
        /// Prints a 70-column chart whose rows are three 20-wide columns: a label, then
        /// affirmative, then negative. The non-past and past blocks each show the long forms with
        /// the keigo negative after a slash, then the short forms, then the English glosses of the
        /// long forms. Cells are read from adjective.Forms, so a tense missing there prints as a
        /// blank cell instead of failing.
        /// </summary>
        public static void AdjChartPractice(Adjective adjective, bool showAll)
        {
            GetConjugationsForAdj(adjective);

            Console.WriteLine("======================================================================");
            Console.WriteLine(Center(adjective.DictionaryForm ?? ""));
            Console.WriteLine(Center(adjective.English ?? ""));
            Console.WriteLine("");
            Console.WriteLine(PadRight("", 20) + PadRight("Affirmative", 20) +
                              PadRight("Negative", 20));
            Console.WriteLine(PadRight("Non-past", 20)
                               + PadRight(GetFormJ(adjective, AdjTense.longFormPos), 20)
                               + PadRight(GetFormJ(adjective, AdjTense.longFormNeg) + " / " + GetFormJ(adjective, AdjTense.keigoNeg), 20));
            Console.WriteLine(PadRight("", 20)
                               + PadRight(GetFormJ(adjective, AdjTense.shortPos), 20)
                               + PadRight(GetFormJ(adjective, AdjTense.shortNeg), 20));
            Console.WriteLine(PadRight("", 20)
                               + PadRight(GetFormE(adjective, AdjTense.longFormPos), 20)
                               + PadRight(GetFormE(adjective, AdjTense.longFormNeg), 20));
            Console.WriteLine("");

            Console.WriteLine(PadRight("Past", 20)
                              + PadRight(GetFormJ(adjective, AdjTense.longFormPastPos), 20)
                              + PadRight(GetFormJ(adjective, AdjTense.longFormPastNeg) + " / " + GetFormJ(adjective, AdjTense.keigoPastNeg), 20));
            Console.WriteLine(PadRight("", 20)
                               + PadRight(GetFormJ(adjective, AdjTense.shortPastPos), 20)
                               + PadRight(GetFormJ(adjective, AdjTense.shortPastNeg), 20));
            Console.WriteLine(PadRight("", 20)
                               + PadRight(GetFormE(adjective, AdjTense.longFormPastPos), 20)
                               + PadRight(GetFormE(adjective, AdjTense.longFormPastNeg), 20));
            Console.WriteLine("");
            
            Console.WriteLine(PadRight("て", 20)
                              + PadRight(GetFormJ(adjective, AdjTense.teForm), 20));
            Console.WriteLine("======================================================================");
        }



        static string Center(string inString)
        {
            // Puts the same number of spaces on both sides, half the shortfall from 70 rounded
            // down. For example, "cold" (4) gets 33 on each side, 70 in all, while a 5-character
            // string gets 32 on each side, 69 in all. A string of 70 or more gives a zero or
            // negative count and is returned unchanged.
            var emptySpaceCount = (70 - inString.Length) / 2;
            var returnString = inString;
            for (int i = 0; i < emptySpaceCount; i++)
            {
                returnString = " " + returnString + " ";
            }
            return returnString;
        }

        static string PadRight(string inString, int padLength)
        {
            // Appends spaces until the string reaches padLength, so "Affirmative" (11) gets 9. A
            // longer string is returned whole, which pushes the following columns to the right.
            var emptySpaceCount = padLength - inString.Length;
            var returnString = inString;
            for (int i = 0; i < emptySpaceCount; i++)
            {
                returnString += " ";
            }
            return returnString;
        }

        static string GetFormJ(Adjective adjective, AdjTense adjTense)
        {
            // Takes the first form with the requested tense, so only the earliest of any
            // duplicates counts. A missing tense yields an empty string.
            var adjForm = adjective.Forms.Where(o => o.tense == adjTense).FirstOrDefault();
            
            if (adjForm == null)
            {
                return "";
            }
            return adjForm.J;
        }

        static string GetFormE(Adjective adjective, AdjTense adjTense)
        {
            // Same lookup as GetFormJ, but returns the English gloss.
            var adjForm = adjective.Forms.Where(o => o.tense == adjTense).FirstOrDefault();
            
            if (adjForm == null)
            {
                return "";
            }
            return adjForm.E;
        }
        public static List<AdjForm> GetConjugationsForAdj(Adjective adjective)
        {
            // For the いい type the last two characters are replaced by よ, so いい becomes よ. Every
            // other type drops the last character: 寒い becomes 寒, and 元気 becomes 元, which the な
            // builder never uses. This runs before the switch for every type, so an empty
            // DictionaryForm throws ArgumentOutOfRangeException and a null one throws
            // NullReferenceException. A one-character いい-type form also throws.
            var stem = adjective.AdjType == AdjType.いい ? adjective.DictionaryForm.Substring(0, adjective.DictionaryForm.Length - 2) + "よ" : adjective.DictionaryForm.Substring(0, adjective.DictionaryForm.Length - 1);
            
            var lastChar = adjective.DictionaryForm.Substring(adjective.DictionaryForm.Length - 1, 1);

            // A type other than い, いい or な gets an empty list rather than an error.
            switch (adjective.AdjType)
            {
                case AdjType.い:
                case AdjType.いい:
                    return GetConjugationsForいAdj(adjective, stem);
                case AdjType.な:
                    return GetConjugationsForなAdj(adjective);
                default:
                    var noForms = new List<AdjForm>();
                    return noForms;
            }
        }

        /// <summary>
        /// Most forms are the stem plus an ending, so 寒 gives 寒くないです, 寒かった and 寒くて. The long and
        /// short positive forms reuse the full dictionary form instead.
        /// </summary>
        static List<AdjForm> GetConjugationsForいAdj(Adjective adj, string stem)
        {
            var forms = new List<AdjForm>();
            forms.Add(new AdjForm(adj.DictionaryForm + "です", adj.English ?? "", AdjTense.longFormPos));
            forms.Add(new AdjForm(stem + "くないです", "not " + adj.English, AdjTense.longFormNeg));
            forms.Add(new AdjForm(stem + "くありません", "(keigo) not " + adj.English, AdjTense.keigoNeg));
            forms.Add(new AdjForm(stem + "かったです", "was " + adj.English, AdjTense.longFormPastPos));
            forms.Add(new AdjForm(stem + "くなかったです", "was not " + adj.English, AdjTense.longFormPastNeg));
            forms.Add(new AdjForm(stem + "くありませんでした", "(keigo) was not " + adj.English, AdjTense.keigoPastNeg));

            forms.Add(new AdjForm(stem + "くて", "(て) " + adj.English, AdjTense.teForm));

            forms.Add(new AdjForm(adj.DictionaryForm ?? "", "(short) " + adj.English, AdjTense.shortPos));
            forms.Add(new AdjForm(stem + "くない", "(short) not " + adj.English, AdjTense.shortNeg));
            forms.Add(new AdjForm(stem + "かった", "(inform.) was " + adj.English, AdjTense.shortPastPos));
            forms.Add(new AdjForm(stem + "くなかった", "(inform.) was not " + adj.English, AdjTense.shortPastNeg));

            // Only a stem of exactly よ, which comes from the dictionary form いい, becomes よさ and
            // gives よさそう. Every other stem takes そう directly, as in 寒そう.
            var seemsStem = stem == "よ" ? "よさ" : stem;
            forms.Add(new AdjForm(seemsStem + "そう", "seems to be " + adj.English, AdjTense.seems));
            forms.Add(new AdjForm(stem + "くなさそう", "doesn't seem to be " + adj.English, AdjTense.seemsNeg));
            // Leaves out the connector form for the stems 遅, よ and 早, so looking up that tense
            // returns empty for those words. The tests compare the whole stem.
            if (stem != "遅" && stem != "よ" && stem != "早")
            {
                forms.Add(new AdjForm(stem + "く", "", AdjTense.connector));
            }
            // The bare stem entry, glossed with すぎます, is skipped only for the よ stem.
            if (stem != "よ")
            {
                forms.Add(new AdjForm(stem ?? "", adj.English + " + すぎます", AdjTense.stem));
            }

            return forms;
        }

        /// <summary>
        /// Appends endings to DictionaryForm as stored, as in 元気じゃなかった. Only the extra dictionary
        /// entry strips a literal "(な)", and that entry is added only for words outside
        /// AlreadyWithoutNaInServerList. There is no negative seems, connector or stem form here.
        /// </summary>
        static List<AdjForm> GetConjugationsForなAdj(Adjective adj)
        {
            var forms = new List<AdjForm>();
            if (!AlreadyWithoutNaInServerList(adj))
            {
                forms.Add(new AdjForm(adj.DictionaryForm.Replace("(な)", "") ?? "", adj.English ?? "", AdjTense.dictionary));
            }
            forms.Add(new AdjForm(adj.DictionaryForm + "です", adj.English ?? "", AdjTense.longFormPos));
            forms.Add(new AdjForm(adj.DictionaryForm + "じゃないです", "not " + adj.English, AdjTense.longFormNeg));
            forms.Add(new AdjForm(adj.DictionaryForm + "じゃありません", "(keigo) not " + adj.English, AdjTense.keigoNeg));
            forms.Add(new AdjForm(adj.DictionaryForm + "でした", "was " + adj.English, AdjTense.longFormPastPos));
            forms.Add(new AdjForm(adj.DictionaryForm + "じゃなかったです", "was not " + adj.English, AdjTense.longFormPastNeg));
            forms.Add(new AdjForm(adj.DictionaryForm + "じゃありませんでした", "(keigo) was not " + adj.English, AdjTense.keigoPastNeg));

            forms.Add(new AdjForm(adj.DictionaryForm + "で", "(て, also nouns) " + adj.English, AdjTense.teForm));

            forms.Add(new AdjForm(adj.DictionaryForm + "だ", "(short) " + adj.English, AdjTense.shortPos));
            forms.Add(new AdjForm(adj.DictionaryForm + "じゃない", "(short) not " + adj.English, AdjTense.shortNeg));
            forms.Add(new AdjForm(adj.DictionaryForm + "だった", "(inform.) was " + adj.English, AdjTense.shortPastPos));
            forms.Add(new AdjForm(adj.DictionaryForm + "じゃなかった", "(inform.) was not " + adj.English, AdjTense.shortPastNeg));

            forms.Add(new AdjForm(adj.DictionaryForm + "そう", "seems to be " + adj.English, AdjTense.seems));

            return forms;
        }
        
        /// <summary>
        /// Prints each form as its tense description, Japanese and English, in the order the
        /// builder added them. It regenerates the list rather than reading adj.Forms.
        /// </summary>
        public static void PrintAllAdjForms(Adjective adj)
        {
            var forms = GetConjugationsForAdj(adj);
            Console.WriteLine("=====================================================================");
            forms.ForEach(o => Console.WriteLine(o.tense.ToDescription() + " - " + o.J + " - " + o.E));
            Console.WriteLine("=====================================================================");
        }
        
        
        /// <summary>
        /// Exact matches against five dictionary forms. For these words the な builder adds no
        /// dictionary-tense entry.
        /// </summary>
        static bool AlreadyWithoutNaInServerList(Adjective adjective)
        {
            return adjective.DictionaryForm == "親切"
                   || adjective.DictionaryForm == "便利"
                   || adjective.DictionaryForm == "上手"
                   || adjective.DictionaryForm == "下手"
                   || adjective.DictionaryForm == "有名";
        }
        
        
        
    }
}
