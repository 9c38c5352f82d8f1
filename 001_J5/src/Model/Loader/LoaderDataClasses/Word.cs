/*
 * Loader record for one vocabulary entry, where J is a furigana string with a period between the
 * stem and its conjugating ending. Constructors differ in the fields they take, and several derive
 * Kj and K from J through FuriganaHelper. Each then runs the same three checks in order: insert a
 * period into plain い-adjectives, throw when a verb or adjective still lacks one, and log a note
 * issue for う verbs that look like ruVerbs. Problems go to App.LoaderIssues, and the last
 * constructor also looks up its root word synchronously in the database.
 */
using J5.Helpers;
using J5.Model.SQLEntities;
using System;

namespace J5.Model.Loader.LoaderDataClasses {
    public class Word {
        /// <summary>
        /// Kana that, placed before a final る, make a verb look like a ruVerb; read only by the
        /// う-verb note check.
        /// </summary>
        private const string KanaBeforeRuOfRuVerbLook = "いきしちにひみりぎじぢびぴえけせてねへめれげぜでべぺ";

        public string J;
        public string Kj;
        public string K;
        public string Eng;
        public string WordType;
        public string AudioFile;
        public int HintId;
        public int Hint2Id;
        public string Pronun;
        public string UsageInfo;
        public string Note;
        public int RootWordId;
        public int UnlockGroupNum;
        public string Ending;
        public string UnidOverride;

        /// <summary>
        /// Its type prereqWord contains neither Adj nor Verb, so the period checks pass without a
        /// period.
        /// </summary>
        public Word(string j) {
            J = j;
            Kj = FuriganaHelper.KanjiFromFuriganaString(j);
            K = FuriganaHelper.KanaFromFuriganaString(j);
            Eng = "prereq word";
            WordType = "prereqWord";

            AddPeriodIfEasilyDone();
            ThrowErrorIfNoPeriodInVerbOrAdj();
            ThrowErrorIfUVerbThatEndsInRuIsntMarked();
        }

        public Word(string j, string kj, string k, string eng, string wordType, string audioFile, int hintId, int hint2Id, string pronun, string usageInfo, string note) {
            J = j;
            Kj = kj;
            K = k;
            Eng = eng;
            WordType = wordType;
            AudioFile = audioFile;
            HintId = hintId;
            Hint2Id = hint2Id;
            Pronun = pronun;
            UsageInfo = usageInfo;
            Note = note;

            AddPeriodIfEasilyDone();
            ThrowErrorIfNoPeriodInVerbOrAdj();
            ThrowErrorIfUVerbThatEndsInRuIsntMarked();
        }

        /// <summary>
        /// Like the constructor below, except that Pronun comes from the derived kana and
        /// UnidOverride is stored.
        /// </summary>
        public Word(string j, string eng, string wordType, string audioFile, int hintId, int hint2Id, string pronun, string usageInfo, string note, string unidOverride) {
            J = j;
            Kj = FuriganaHelper.KanjiFromFuriganaString(J);
            K = FuriganaHelper.KanaFromFuriganaString(J);
            Eng = eng;
            WordType = wordType;
            AudioFile = audioFile;
            HintId = hintId;
            Hint2Id = hint2Id;
            Pronun = K;
            UsageInfo = usageInfo;
            Note = note;
            UnidOverride = unidOverride;

            AddPeriodIfEasilyDone();
            ThrowErrorIfNoPeriodInVerbOrAdj();
            ThrowErrorIfUVerbThatEndsInRuIsntMarked();
        }

        public Word(string j, string eng, string wordType, string audioFile, int hintId, int hint2Id, string pronun, string usageInfo, string note) {
            J = j;
            Kj = FuriganaHelper.KanjiFromFuriganaString(J);
            K = FuriganaHelper.KanaFromFuriganaString(J);
            Eng = eng;
            WordType = wordType;
            AudioFile = audioFile;
            HintId = hintId;
            Hint2Id = hint2Id;
            Pronun = pronun;
            UsageInfo = usageInfo;
            Note = note;

            AddPeriodIfEasilyDone();
            ThrowErrorIfNoPeriodInVerbOrAdj();
            ThrowErrorIfUVerbThatEndsInRuIsntMarked();
        }

        /// <summary>
        /// Ending is the text after the first period, or all of j when there is none. Kj and K stay
        /// null here, so the adjective step and the う-verb note check return early.
        /// </summary>
        public Word(string j, string eng, string wordType, string audioFile, string pronun, string rootWordJ, int unlockGroupNum) {
            J = j;
            Eng = eng;
            WordType = wordType;
            int periodIndex = j.IndexOf(".");
            Ending = j.Substring(periodIndex + 1);
            AudioFile = audioFile;
            Pronun = pronun;
            UnlockGroupNum = unlockGroupNum;

            AddPeriodIfEasilyDone();
            ThrowErrorIfNoPeriodInVerbOrAdj();
            ThrowErrorIfUVerbThatEndsInRuIsntMarked();

            // Blocks on the database call; RootWordId stays 0 when nothing matches rootWordJ.
            W rootWord = DB.GetWordWithJ(rootWordJ).GetAwaiter().GetResult();
            if(rootWord != null)
                RootWordId = rootWord.id;
        }

        /// <summary>
        /// Adjective types only, with J, Kj and K all non-empty, all ending in い and none holding a
        /// period. A period then goes before the final い in each, so たかい becomes たか.い. It runs
        /// before the period check so such adjectives pass it.
        /// </summary>
        private void AddPeriodIfEasilyDone() {
            if(!WordType.Contains("Adj"))
                return;
            if(string.IsNullOrEmpty(J) || string.IsNullOrEmpty(Kj) || string.IsNullOrEmpty(K))
                return;
            if(!J.EndsWith("い", StringComparison.Ordinal) || !Kj.EndsWith("い", StringComparison.Ordinal) || !K.EndsWith("い", StringComparison.Ordinal))
                return;
            if(J.Contains(".") || Kj.Contains(".") || K.Contains("."))
                return;

            J = J.Insert(J.Length - 1, ".");
            Kj = Kj.Insert(Kj.Length - 1, ".");
            K = K.Insert(K.Length - 1, ".");
        }

        /// <summary>
        /// Verbs other than suruVerb, and adjectives other than naAdj and iiAdj, need a period in
        /// J. The issue is recorded before throwing, so it stays in App.LoaderIssues after the
        /// exception aborts construction.
        /// </summary>
        private void ThrowErrorIfNoPeriodInVerbOrAdj() {
            if(WordType.Contains("Verb") && !WordType.Contains("suruVerb") && !J.Contains(".")) {
                App.LoaderIssues.Add("no period in verb: " + J);
                Console.WriteLine("!!!!!!!!!!!!!!!!!!!!!!  no period in verb: " + J + "  !!!!!!!!!!!!!!!!!!!!!");
                throw new Exception("no period in verb: " + J);
            }

            if(WordType.Contains("Adj") && !WordType.Contains("naAdj") && !WordType.Contains("iiAdj") && !J.Contains(".")) {
                App.LoaderIssues.Add("no period in adj: " + J);
                Console.WriteLine("!!!!!!!!!!!!!!!!!!!!!!  no period in adj: " + J + "  !!!!!!!!!!!!!!!!!!!!!");
                throw new Exception("no period in adj: " + J);
            }
        }

        /// <summary>
        /// Only records an issue, never throws. When K without periods ends in る preceded by a
        /// listed kana, as かえる does, a type containing uVerb needs a note containing う Verb.
        /// </summary>
        private void ThrowErrorIfUVerbThatEndsInRuIsntMarked() {
            if(K == null)
                return;

            Console.WriteLine(K);
            string kanaWithoutPeriods = K.Replace(".", "");
            if(kanaWithoutPeriods.Length < 2)
                return;

            string secondToLast = kanaWithoutPeriods.Substring(kanaWithoutPeriods.Length - 2, 1);
            string last = kanaWithoutPeriods.Substring(kanaWithoutPeriods.Length - 1, 1);
            if(last != "る" || !KanaBeforeRuOfRuVerbLook.Contains(secondToLast))
                return;

            // ruVerb contains uVerb as a substring, so the second test excludes it; Note is read
            // only when the type test passes, so it may be null for other types.
            if(WordType.Contains("uVerb") && !WordType.Contains("ruVerb") && !Note.Contains("う Verb"))
                App.LoaderIssues.Add("Needs う verb note: " + J);
        }
    }
}
