/*
 * Builds Japanese verb and adjective forms and the multiple-choice data for conjugation quizzes.
 * GetConjugation splits a word's furigana string at its period, keeps the stem and appends a new
 * ending, using GetShiftedMidCharForUVerb for the vowel-shifted kana of う verbs. ConjTrickyData is
 * filled entirely in its constructor, which derives answer and audio fields from the word and then
 * builds comma-separated choice strings for stems, mid kana and endings. Each choice string starts
 * with the correct value and then lists the choices, with the correct one at a random position
 * among them.
 */
using J5.Model.SQLEntities;
using System;
using System.Collections.Generic;
using System.Linq;
using J5.Server;
using System.Threading.Tasks;

namespace J5.Helpers {
    public static class ConjugationHelper {
        /// <summary>
        /// All the work happens in the ConjTrickyData constructor, which draws every shuffle from
        /// random, so a seeded Random gives a repeatable choice order.
        /// </summary>
        public static ConjTrickyData GetConjQuizTrickies(W conjW, bool includeCenters, List<W> learnedWords, Random random) {
            return new ConjTrickyData(conjW, includeCenters, learnedWords, random);
        }

        /// <summary>
        /// Drops the text after the period and appends an optional mid kana plus the ending. Words
        /// without a period come back unchanged. Unlisted endings, and cases needing no change, are
        /// appended as given: a ruVerb J of 食[た]べ.る with ます gives 食[た]べ.ます.
        /// </summary>
        public static string GetConjugation(W w, string ending) {
            if(!w.J.Contains(".")) {
                return w.J;
            }

            int periodIndex = w.J.IndexOf(".");
            string stem = w.J.Substring(0, periodIndex);
            string mid = "";
            string endingFinal = ending;

            // k is the first kana after the period and decides the て/た sound change; at least one
            // character must follow the period or Substring throws.
            string k = w.J.Substring(periodIndex + 1, 1);


            switch(ending) {
                // Polite endings take the い-column kana of a う verb's last kana: 飲[の].む whose KJ
                // ends in む gives 飲[の].みます.
                case "ます":
                case "ません":
                case "ました":
                case "ませんでした":
                    if(w.TYPE == "uVerb")
                        mid = GetShiftedMidCharForUVerb(w, "い");
                    break;
                // Negative endings use the あ column instead, so む becomes ま and gives stem.まない.
                case "ない":
                case "なかった":
                    if(w.TYPE == "uVerb")
                        mid = GetShiftedMidCharForUVerb(w, "あ");
                    break;
                // For う verbs the whole ending is swapped for the sound-changed form chosen by k,
                // and mid stays empty; other types, and う verbs whose k is unlisted, keep the
                // plain て.
                case "て":
                    if(w.TYPE == "uVerb") {
                        switch(k) {
                            case "う":
                            case "つ":
                            case "る":
                                endingFinal = "って";
                                break;
                            case "む":
                            case "ぶ":
                            case "ぬ":
                                endingFinal = "んで";
                                break;
                            case "く":
                                // 行く takes って rather than いて, matched on this exact J string only.
                                if(w.J == "行[い].く")
                                    endingFinal = "って";
                                else
                                    endingFinal = "いて";
                                break;
                            case "ぐ":
                                endingFinal = "いで";
                                break;
                            case "す":
                                endingFinal = "して";
                                break;
                        }
                    }
                    break;
                case "た":
                    if(w.TYPE == "uVerb") {
                        switch(k) {
                            case "う":
                            case "つ":
                            case "る":
                                endingFinal = "った";
                                break;
                            case "む":
                            case "ぶ":
                            case "ぬ":
                                endingFinal = "んだ";
                                break;
                            case "く":
                                if(w.J == "行[い].く")
                                    endingFinal = "った";
                                else
                                    endingFinal = "いた";
                                break;
                            case "ぐ":
                                endingFinal = "いだ";
                                break;
                            case "す":
                                endingFinal = "した";
                                break;
                        }
                    }
                    break;
                // Potential form: る after a mid kana, which is え-column for う verbs (む gives
                // stem.める) and られ for ruVerbs (stem.られる).
                case "える":
                    endingFinal = "る";
                    if(w.TYPE == "uVerb")
                        mid = GetShiftedMidCharForUVerb(w, "え");
                    if(w.TYPE == "ruVerb")
                        mid = "られ";
                    // These checks run after the mid is chosen and return a complete string,
                    // overriding it; 来る is matched on KJ with or without the period.
                    if(w.KJ == "来る" || w.KJ == "来.る")
                        return "来[こ].られる";
                    if(w.K == "す.る" && w.TYPE == "suruVerb")
                        return "できる";

                    break;
            }

            return stem + "." + mid + endingFinal;
        }

        /// <summary>
        /// Maps the last kana of a う verb to the same consonant in the requested vowel column. The
        /// kana comes from KJ when non-empty, else from K, which must then be non-empty or
        /// Substring throws. Unlisted kana and the お column give the marker strings ％ or Not set!,
        /// and these markers then end up in the conjugated word.
        /// </summary>
        public static string GetShiftedMidCharForUVerb(W w, string midCharColumn) {
            string lastCharInJ = string.IsNullOrEmpty(w.KJ) ? w.K.Substring(w.K.Length - 1, 1) : w.KJ.Substring(w.KJ.Length - 1, 1);

            switch(midCharColumn) {
                case "あ":
                    switch(lastCharInJ) {
                        case "う": return "わ";
                        case "ぐ": return "が";
                        case "く": return "か";
                        case "す": return "さ";
                        case "つ": return "た";
                        case "ぬ": return "な";
                        case "ぶ": return "ば";
                        case "む": return "ま";
                        case "る": return "ら";
                        default: return "％";
                    };
                case "い":
                    switch(lastCharInJ) {
                        case "う": return "い";
                        case "ぐ": return "ぎ";
                        case "く": return "き";
                        case "す": return "し";
                        case "つ": return "ち";
                        case "ぬ": return "に";
                        case "ふ": return "ひ";
                        case "ぶ": return "び";
                        case "む": return "み";
                        case "る": return "り";
                        default: return "％";
                    };
                case "え":
                    switch(lastCharInJ) {
                        case "う": return "え";
                        case "ぐ": return "げ";
                        case "く": return "け";
                        case "す": return "せ";
                        case "つ": return "て";
                        case "ぬ": return "ね";
                        case "ふ": return "Not set!";
                        case "ぶ": return "べ";
                        case "む": return "め";
                        case "る": return "れ";
                        default: return "Not set!";
                    };
                case "お":
                default:
                    return "％";
            }
        }
    }

    /// <summary>
    /// All fields are set once in the constructor; each choice string holds the correct value
    /// first, then the choices.
    /// </summary>
    public class ConjTrickyData {

        /// <summary>
        /// True only for polite endings when the caller asks; then the mid kana gets its own
        /// choices and is stripped from the ending choices.
        /// </summary>
        public bool IncludeCenters = false;

        public string Answer = "";
        public string AudioFile = "";
        public string AudioFailSafe = "";
        public string Eng = "";
        public string Stems = "";
        public string Mids = "";
        public string Endings = "";

        /// <summary>
        /// IncludeCenters must be set before GetMids and GetEndings, since GetMids reads the field
        /// and GetEndings receives it as stripMidChar. The kana derived from w.J must contain a
        /// period, because GetStems cuts it there.
        /// </summary>
        public ConjTrickyData(W w, bool includeCenters, List<W> learnedWords, Random random) {
            IncludeCenters = CanIncludeCentersForEnding(w.ENDING) && includeCenters;

            // k's part before the period becomes the correct stem, and with periods removed it is
            // the audio fallback text.
            string k = FuriganaHelper.KanaFromFuriganaString(w.J);

            Answer = w.J.Replace(".", "");
            AudioFile = w.AudioFile;
            AudioFailSafe = k.Replace(".", "");
            Eng = w.ENG;
            Stems = GetStems(w, k, learnedWords, random);
            Mids = GetMids(w, w.ENDING, random);
            Endings = GetEndings(w, w.ENDING, random, IncludeCenters);
        }

        /// <summary>
        /// Treats the first character as the mid kana and checks the rest: みます gives ます and returns
        /// true, みない returns false. An empty ending makes Substring throw.
        /// </summary>
        private bool CanIncludeCentersForEnding(string ending) {
            string endingWithoutMid = ending.Substring(1);

            if(endingWithoutMid == "ます" ||
                endingWithoutMid == "ません" ||
                endingWithoutMid == "ました" ||
                endingWithoutMid == "ませんでした" ||
                endingWithoutMid == "ましょう")
                return true;

            return false;
        }

        /// <summary>
        /// Fewer than four learned words: fixed beginner stems are the decoys. Otherwise three
        /// other learned words are drawn and the part of their K before the period is used.
        /// </summary>
        private string GetStems(W w, string kana, List<W> learnedWords, Random random) {
            string correctStem = kana.Substring(0, kana.IndexOf("."));
            
            //dirty fix to not include (often) learned words at the beginning
            if(learnedWords.Count < 4) {
                // Removing the correct stem first avoids showing it twice, and Take(3) keeps three
                // decoys either way. random.Next(list.Count) gives 0 to Count−1, so the correct
                // stem never lands last: stem たべ at index 1 yields たべ,み,たべ,つけ,かい.
                List<string> list = new List<string> { "み", "たべ", "つけ", "かい" };
                list = list.Where(o => o != correctStem).ToList().Take(3).ToList();
                list.Insert(random.Next(list.Count), correctStem);
                string str = correctStem ?? "";

                list.ForEach(o => {
                    str += "," + o;
                });

                return str;
            }
            // Filtering builds a new list, so removals below leave the caller's list alone; if w
            // appears once, at least three others remain for the three distinct draws.
            learnedWords = learnedWords.Where(o => o.id != w.id).ToList();

            List<W> altWords = new List<W>();

            for(int i = 0; i < 3; i++) {
                int ii = random.Next(learnedWords.Count);
                W rr = learnedWords[ii];
                altWords.Add(rr);
                learnedWords.Remove(rr);
            }

            // random.Next(3) gives 0 to 2, placing w first, second or third among the four, never
            // last.
            int index = random.Next(3);
            Console.WriteLine($"correctIndex: {index}   w: {w.J}-{w.KJ}-{w.K}");

            altWords.Insert(index, w);

            List<string> returnList = new List<string>();
            altWords.ForEach(o => {
                Console.WriteLine(o.J + "-" + o.KJ + "-" + o.K);
                // Each word's K must contain a period. A stem already present is swapped for a
                // fake one; this can replace w's own slot when a decoy shares its stem, and the
                // correct stem is then still present through that decoy.
                string stem = o.K.Substring(0, o.K.IndexOf("."));
                if(returnList.Contains(stem))
                    returnList.Add(GetRandomFakeStem(random, returnList));
                else
                    returnList.Add(stem);
            });
            Console.WriteLine(returnList);

            string returnListString = correctStem ?? "";
            returnList.ForEach(o => {
                returnListString = returnListString + "," + o;
            });

            return returnListString;
        }

        /// <summary>
        /// Redraws up to ten more times while the draw is already present; after eleven draws it
        /// returns the last one even if it is a duplicate.
        /// </summary>
        private string GetRandomFakeStem(Random random, List<string> currentList) {
            List<string> trickies = new List<string> { "かな","むな","ばな","ふ","ち"};
            string returnString = trickies[random.Next(trickies.Count)];
            for(int i = 0; currentList.Contains(returnString) && i < 10 ; i++)
                returnString = trickies[random.Next(trickies.Count)];

            return returnString;
        }

        /// <summary>
        /// Empty unless IncludeCenters. ruVerbs get a fixed list whose empty first entry is the
        /// answer, since ます follows a ruVerb stem directly; う verbs use the ending's first kana, so
        /// みます gives answer み.
        /// </summary>
        private string GetMids(W w, string ending, Random random) {
            if(!IncludeCenters) {
                return "";
            }

            switch(w.TYPE) {
                case "ruVerb":
                    return ",し,み,り,ち";
                case "uVerb":
                case "aruVerb":
                    List<string> trickies = new List<string> { "い", "き", "し", "ち", "に", "ひ", "み", "り" };
                    string answer = ending.Substring(0, 1);

                    return MakeMidList(answer, trickies, random);
                default:
                    // Posts a debug comment without awaiting it and falls back to the ruVerb list.
                    ServerHelper.SendCommentAsync("debug", w.KJ + "[" + w.K + "] - " + w.TYPE + "  ==> reached default when getting mids").ConfigureAwait(false);
                    return ",し,み,り,ち";
            }
        }

        /// <summary>
        /// Polite endings use the い-column shift, て-form variants take no mid kana, and any other
        /// ending gets い.
        /// </summary>
        private string GetMidForThisConj(W w, string ending) {
            switch(ending) {
                case "ます":
                case "ません":
                case "ました":
                case "ませんでした":
                case "ましょう":
                    return ConjugationHelper.GetShiftedMidCharForUVerb(w, "い");
                case "んで":
                case "んて":
                case "て":
                case "いて":
                case "いで":
                case "って":
                case "して":
                    return "";
                default:
                    return "い";
            }
        }


        /// <summary>
        /// Draws three distinct decoys other than the answer, then inserts the answer at index 0 to
        /// 3: answer み, draws き, し, り and index 1 give み,き,み,し,り. An empty answer is not inserted,
        /// leaving a leading comma and three choices.
        /// </summary>
        private string MakeMidList(string answer, List<string> trickies, Random random) {
            trickies = trickies.Where(o => o != answer).ToList();
            List<string> returnList = new List<string>();
            for(int i = 0; i < 3; i++) {
                int ii = random.Next(trickies.Count);
                string r = trickies[ii];
                returnList.Add(r);
                trickies.Remove(r);
            }
            if(!string.IsNullOrEmpty(answer)) {
                int iii = random.Next(returnList.Count + 1);
                returnList.Insert(iii, answer);
            }

            string returnListString = answer ?? "";

            returnList.ForEach(o => {
                returnListString = returnListString + "," + o;
            });

            return returnListString;
        }



        /// <summary>
        /// hasEndings holds the correct ending plus related forms always shown; decoys are drawn
        /// until both groups total four, then each hasEndings entry goes in at a random position.
        /// </summary>
        private string GetEndings(W w, string inEnding, Random random, bool stripMidChar) {


            List<string> hasEndings = new List<string>();
            List<string> trickies = new List<string>();

            // Stripping turns みます into ます so the polite cases match; unstripped, an ending such as
            // みます falls to the default case.
            string useEnding = stripMidChar ? inEnding.Substring(1) : inEnding;


            switch(useEnding) {
                case "ます":
                    hasEndings = new List<string> { useEnding, "ません" };
                    trickies = new List<string> { "ました", "らな", "て", "た", "ない" };
                    break;
                case "ません":
                    hasEndings = new List<string> { useEnding, "ます" };
                    trickies = new List<string> { "ました", "らな", "て", "た", "ない" };
                    break;
                case "ました":
                    hasEndings = new List<string> { useEnding, "ます", "ませんでした" };
                    trickies = new List<string> { "ません", "らな", "て", "た", "ない" };
                    break;
                case "ませんでした":
                    hasEndings = new List<string> { useEnding, "ません", "ました" };
                    trickies = new List<string> { "ます", "らな", "て", "た", "ない" };
                    break;
                case "い":
                    hasEndings = new List<string> { useEnding, "くない" };
                    trickies = new List<string> { "かった", "くなかった", "ない" };
                    break;
                case "くない":
                    hasEndings = new List<string> { useEnding, "い" };
                    trickies = new List<string> { "かった", "くなかった", "ない" };
                    break;
                // Plain て is shown with each て-form variant; the decoys are the other variants,
                // with the correct one filtered out.
                case "て":
                    hasEndings = new List<string> { useEnding };
                    trickies = new List<string>{ "って", "んで", "んて", "いて", "いで", "して", "きて" }.Where(o => o != useEnding).ToList();
                    break;
                case "って":
                case "んで":
                case "んて":
                case "いて":
                case "いで":
                case "して":
                case "きて":
                    hasEndings = new List<string> { "て", useEnding };
                    trickies = new List<string>{ "って", "んで", "んて", "いて", "いで", "して", "きて" }.Where(o => o != useEnding).ToList();
                    break;
                default:
                    hasEndings = new List<string> { useEnding };
                    trickies = new List<string> { "ました", "ません", "らな", "て", "た", "ない" };
                    break;
            }

            List<string> returnList = new List<string>();
            // ました has three fixed entries, leaving room for one decoy; ます has two, leaving two.
            // Each drawn decoy is removed, and every case has enough.
            while(returnList.Count + hasEndings.Count < 4) {
                int index = random.Next(trickies.Count);
                string r = trickies[index];
                returnList.Add(r);
                trickies.Remove(r);
            }
            hasEndings.ForEach(o => {
                int iii = random.Next(returnList.Count + 1);
                returnList.Insert(iii, o);
            });

            string returnListString = useEnding ?? "";

            returnList.ForEach(o => {
                returnListString = returnListString + "," + o;
            });

            return returnListString;
        }
    }
}
