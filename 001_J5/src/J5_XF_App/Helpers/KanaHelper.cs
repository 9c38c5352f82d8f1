using System;
using System.Collections.Generic;
using System.Linq;


namespace J5.Helpers
{
    public static class KanaHelper
    {
        public static bool IsKana(char c)
        {
            return "あいうえおかきくけこさしすせそたちつてとなにぬねのはひふへほまみむめもやゆよらりるれろわをんっゃょゅがぎぐげござじずぜぞだぢづでどぱぴぷぺぽばびぶべぼアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワヲンガギグゲゴザジズゼゾダヂヅデドバビブベボパピプペポーャュョッィ\u3000、。 ?？#()|,、.１２３４５６７８９０".Contains(c);
        }

        public static bool IsSingleKjWord(string w)
        {
            return (KanaCountInWord(w) + 1) == w.Length;
        }

        public static bool IsMultiKjWord(string w)
        {
            return (KanaCountInWord(w) + 1) < w.Length;
        }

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

        public static string StringWithoutKanas(string w)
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

        public static string ConvertKataToHira(string inString)
        {
            return inString.Replace("ア", "あ").Replace("イ", "い").Replace("ウ", "う").Replace("エ", "え").Replace("オ", "お").Replace("カ", "か").Replace("キ", "き").Replace("ク", "く").Replace("ケ", "け").Replace("コ", "こ").Replace("サ", "さ").Replace("シ", "し").Replace("ス", "す").Replace("セ", "せ").Replace("ソ", "そ").Replace("タ", "た").Replace("チ", "ち").Replace("ツ", "つ").Replace("テ", "て").Replace("ト", "と").Replace("ナ", "な").Replace("ニ", "に").Replace("ヌ", "ぬ").Replace("ネ", "ね").Replace("ノ", "の").Replace("ハ", "は").Replace("ヒ", "ひ").Replace("フ", "ふ").Replace("ヘ", "へ").Replace("ホ", "ほ").Replace("マ", "ま").Replace("ミ", "み").Replace("ム", "む").Replace("メ", "め").Replace("モ", "も").Replace("ヤ", "や").Replace("ユ", "ゆ").Replace("ヨ", "よ").Replace("ラ", "ら").Replace("リ", "り").Replace("ル", "る").Replace("レ", "れ").Replace("ロ", "ろ").Replace("ワ", "わ").Replace("ヲ", "を").Replace("ン", "ん").Replace("ッ", "っ").Replace("ャ", "ゃ").Replace("ョ", "ょ").Replace("ュ", "ゅ").Replace("ガ", "が").Replace("ギ", "ぎ").Replace("グ", "ぐ").Replace("ゲ", "げ").Replace("ゴ", "ご").Replace("ザ", "ざ").Replace("ジ", "じ").Replace("ズ", "ず").Replace("ゼ", "ぜ").Replace("ゾ", "ぞ").Replace("ダ", "だ").Replace("ヂ", "ぢ").Replace("ヅ", "づ").Replace("デ", "で").Replace("ド", "ど").Replace("バ", "ば").Replace("ビ", "び").Replace("ブ", "ぶ").Replace("ベ", "べ").Replace("ボ", "ぼ").Replace("パ", "ぱ").Replace("ピ", "ぴ").Replace("プ", "ぷ").Replace("ペ", "ぺ").Replace("ポ", "ぽ");
        }
            
    }
}
