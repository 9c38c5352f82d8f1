/*
 * Classifies and converts Japanese characters against a fixed kana list. IsKana is the single test
 * behind the word-shape checks and the two filters, and anything outside its list counts as
 * non-kana. The long hiragana and katakana lists set the sort order for OrderKana.
 * ConvertKataToHira maps katakana to hiragana by plain replacement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using J5.Model.SQLEntities;


namespace J5.Helpers
{
    public static class KanaHelper
    {
        /// <summary>
        /// Besides kana, the list holds ー, the full-width space, 、。, several ASCII punctuation
        /// marks and the full-width digits, so these count as kana; ASCII letters and digits do
        /// not.
        /// </summary>
        public static bool IsKana(this char c)
        {
            return "あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむめもやゆよらりるれろわをんっゃょゅがぎぐげござじずぜぞだぢづでどぱぴぷぺぽばびぶべぼアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヲンガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポーャュョッィ\u3000、。 ?？#()|,、.１２３４５６７８９０".Contains(c);
        }

        /// <summary>
        /// True when exactly one character is non-kana: 食べる has 2 kana, and 2 + 1 equals its length
        /// of 3.
        /// </summary>
        public static bool IsSingleKjWord(this string w)
        {
            return (KanaCountInWord(w) + 1) == w.Length;
        }

        /// <summary>
        /// True for two or more non-kana characters.
        /// </summary>
        public static bool IsMultiKjWord(string w)
        {
            return (KanaCountInWord(w) + 1) < w.Length;
        }

        /// <summary>
        /// An empty string counts as kana-only, since 0 equals 0.
        /// </summary>
        public static bool IsKanaOnlyWord(string w)
        {
            return (KanaCountInWord(w) == w.Length);
        }

        private static int KanaCountInWord(string w)
        {
            List<char> toCheck = w.ToCharArray().ToList();
            int kanaCount = 0;
            toCheck.ForEach(o =>
            {

                if (IsKana(o))
                {
                    kanaCount++;
                }
            });
            return kanaCount;
        }

        public static string StringWithoutKanas(this string w)
        {

            List<char> toCheck = w.ToCharArray().ToList();
            string returnString = "";
            toCheck.ForEach(o =>
            {

                if (!IsKana(o))
                {
                    returnString += o.ToString();
                }
            });
            return returnString;
        }

        public static string StringWithoutKanjis(string w)
        {

            List<char> toCheck = w.ToCharArray().ToList();
            string returnString = "";
            toCheck.ForEach(o =>
            {

                if (IsKana(o))
                {
                    returnString += o.ToString();
                }
            });
            return returnString;
        }

        /// <summary>
        /// Needs at least one kana and at least one non-kana character.
        /// </summary>
        public static bool IsKjAndKanaWord(string w)
        {
            return KanaCountInWord(w) > 0 && !IsKanaOnlyWord(w);
        }

        /// <summary>
        /// Checks the Unicode hiragana block directly instead of using IsKana, so katakana or
        /// punctuation make it false; an empty string returns true.
        /// </summary>
        public static bool IsHiraganaOnly(string w)
        {
            return w.All(o => o >= '\u3041' && o <= '\u309F');
        }

        /// <summary>
        /// Order matters: each row is followed by its voiced row, and the digraphs come last.
        /// OrderKana ranks entries by their position here.
        /// </summary>
        public static List<string> HiraganasLong()
        {
            return "あ い う え お か き く け こ が ぎ ぐ げ ご さ し す せ そ ざ じ ず ぜ ぞ た ち つ て と だ ぢ づ で ど な に ぬ ね の は ひ ふ へ ほ ば び ぶ べ ぼ ぱ ぴ ぷ ぺ ぽ ま み む め も ら り る れ ろ や ゆ よ わ を ん きゃ きゅ きょ ぎゃ ぎゅ ぎょ しゃ しゅ しょ じゃ じゅ じょ ちゃ ちゅ ちょ にゃ にゅ にょ ひゃ ひゅ ひょ びゃ びゅ びょ ぴゃ ぴゅ ぴょ みゃ みゅ みょ りゃ りゅ りょ".Split(' ').ToList();
        }

        public static List<string> KatakanasLong()
        {
            return "ア イ ウ エ オ カ キ ク ケ コ ガ ギ グ ゲ ゴ サ シ ス セ ソ ザ ジ ズ ゼ ゾ タ チ ツ テ ト ダ ヂ ヅ デ ド ナ ニ ヌ ネ ノ ハ ヒ フ ヘ ホ バ ビ ブ ベ ボ パ ピ プ ペ ポ マ ミ ム メ モ ラ リ ル レ ロ ヤ ユ ヨ ワ ヲ ン キャ キュ キョ ギャ ギュ ギョ シャ シュ ショ ジャ ジュ ジョ チャ チュ チョ ニャ ニュ ニョ ヒャ ヒュ ヒョ ビャ ビュ ビョ ピャ ピュ ピョ ミャ ミュ ミョ リャ リュ リョ".Split(' ').ToList();
        }

        public static List<K> OrderKana(List<K> kanas)
        {
            var order = HiraganasLong().Concat(KatakanasLong()).ToList();
            // Values found in neither list get index -1 and sort before all listed ones. Hiragana
            // sort ahead of katakana because the lists are concatenated in that order.
            return kanas.OrderBy(o => order.IndexOf(o.J)).ToList();
        }

        public static string ConvertKataToHira(this string inString)
        {
            // Characters without a listed replacement, such as ー and ィ, pass through unchanged.
            return inString.Replace("ア", "あ").Replace("イ", "い").Replace("ウ", "う").Replace("エ", "え").Replace("オ", "お").Replace("カ", "か").Replace("キ", "き").Replace("ク", "く").Replace("ケ", "け").Replace("コ", "こ").Replace("サ", "さ").Replace("シ", "し").Replace("ス", "す").Replace("セ", "せ").Replace("ソ", "そ").Replace("タ", "た").Replace("チ", "ち").Replace("ツ", "つ").Replace("テ", "て").Replace("ト", "と").Replace("ナ", "な").Replace("ニ", "に").Replace("ヌ", "ぬ").Replace("ネ", "ね").Replace("ノ", "の").Replace("ハ", "は").Replace("ヒ", "ひ").Replace("フ", "ふ").Replace("ヘ", "へ").Replace("ホ", "ほ").Replace("マ", "ま").Replace("ミ", "み").Replace("ム", "む").Replace("メ", "め").Replace("モ", "も").Replace("ヤ", "や").Replace("ユ", "ゆ").Replace("ヨ", "よ").Replace("ラ", "ら").Replace("リ", "り").Replace("ル", "る").Replace("レ", "れ").Replace("ロ", "ろ").Replace("ワ", "わ").Replace("ヲ", "を").Replace("ン", "ん").Replace("ッ", "っ").Replace("ャ", "ゃ").Replace("ョ", "ょ").Replace("ュ", "ゅ").Replace("ガ", "が").Replace("ギ", "ぎ").Replace("グ", "ぐ").Replace("ゲ", "げ").Replace("ゴ", "ご").Replace("ザ", "ざ").Replace("ジ", "じ").Replace("ズ", "ず").Replace("ゼ", "ぜ").Replace("ゾ", "ぞ").Replace("ダ", "だ").Replace("ヂ", "ぢ").Replace("ヅ", "づ").Replace("デ", "で").Replace("ド", "ど").Replace("バ", "ば").Replace("ビ", "び").Replace("ブ", "ぶ").Replace("ベ", "べ").Replace("ボ", "ぼ").Replace("パ", "ぱ").Replace("ピ", "ぴ").Replace("プ", "ぷ").Replace("ペ", "ぺ").Replace("ポ", "ぽ");
        }
            
    }
}
