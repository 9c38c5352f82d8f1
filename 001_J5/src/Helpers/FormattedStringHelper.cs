/*
 * Converts marked-up text into a Xamarin.Forms FormattedString. GetFormattedString cuts the input
 * at each literal backslash-n sequence and at bracket-like marker pairs. It emits plain runs in
 * the base colour and each marked run in the colour of its opening character. FindColorMarker,
 * GetEndChar and GetColor share the opener, closer and colour table that it walks.
 * IsColorStartMarker and StringWithoutColorMarkers expose the same characters to callers that
 * parse or strip the markup themselves.
 */
using System;
using Xamarin.Forms;

namespace J5.Helpers
{
    public static class FormattedStringHelper
    {
        /// <summary>
        /// Consumes data from the front, and each pass takes whichever comes first: a newline
        /// sequence or a marker. For ab{cd}e\nf。 the 。 is set aside. Pass one emits ab plain and cd
        /// in the { colour, pass two emits e plus a line-break span, and pass three emits f. The 。
        /// span is appended last.
        /// </summary>
        public static FormattedString GetFormattedString(string data, string fontName, int fontSize, Color color)
        {
            FormattedString fs = new FormattedString();

            // Null or empty input returns a FormattedString with no spans.
            if (string.IsNullOrEmpty(data))
            {
                return fs;
            }

            bool endsWithKutouten = false;
            // Only one trailing 。 is taken off; it is re-added after the loop so that it gets the
            // fixed font rather than fontName.
            if (data[data.Length - 1] == '。')
            {
                data = data.Substring(0, data.Length - 1);
                endsWithKutouten = true;
            }

            // Wrapping each full-width space in 「 」 turns it into a marked run with the 「 colour
            // and the fixed font.
            data = data.Replace("\u3000", "「\u3000」");

            int ct = 0;
            while (data.Length > 0)
            {
                int colorStart = FindColorMarker(data);
                // Matches a backslash followed by n, not a newline character, which is why the
                // branch below skips 2 characters.
                int nlStart = data.IndexOf("\\n");

                // A newline sequence inside a marked run stays in that run's text.
                if ((nlStart > -1 && colorStart == -1) ||
                    (nlStart > -1 && nlStart < colorStart))
                {
                    string thisText = data.Substring(0, nlStart);

                    Span thisSpan = new Span
                    {
                        TextColor = color,
                        Text = thisText,
                        FontFamily = fontName,
                        FontSize = fontSize
                    };
                    fs.Spans.Add(thisSpan);
                    ct += nlStart+2;
                    // The break span uses a fixed size of 16 and ignores fontSize.
                    fs.Spans.Add(new Span { Text = Environment.NewLine, FontSize = 16 });
                    data = data.Substring(nlStart+2);
                }
                else if (colorStart > -1)
                {
                    string nonColorText = data.Substring(0, colorStart);
                    string startChar = data.Substring(colorStart, 1);
                    // The run ends at the first closer of the same kind; any other openers inside
                    // it remain text.
                    int endCharPos = data.IndexOf(GetEndChar(startChar), colorStart + 1);
                    if (endCharPos == -1) { endCharPos = data.Length; }
                    string colorText = data.Substring(colorStart + 1, endCharPos - colorStart - 1);
                    // If no closer was found, Math.Min keeps Substring in range and leaves data
                    // empty, so an unclosed run reaches the end of the string.
                    data = data.Substring(Math.Min(endCharPos + 1, data.Length));

                    Span thisSpan = new Span
                    {
                        TextColor = color,
                        Text = nonColorText,
                        FontFamily = fontName,
                        FontSize = fontSize
                    };
                    fs.Spans.Add(thisSpan);

                    // Only runs made solely of ・, 、 or a full-width space switch to the fixed
                    // font.
                    string thisColorFont = (colorText == "・" || colorText == "、" || colorText == "\u3000") ? "UD Digi Kyokasho N-R" : fontName;

                    Span thisColorSpan = new Span
                    {
                        TextColor = GetColor(startChar, color),
                        Text = colorText,
                        FontFamily = thisColorFont,
                        FontSize = fontSize,

                    };
                    fs.Spans.Add(thisColorSpan);
                    ct += nonColorText.Length + colorText.Length;
                }
                else
                {
                    Span thisSpan = new Span
                    {
                        TextColor = color,
                        Text = data,
                        FontFamily = fontName,
                        FontSize = fontSize
                    };

                    fs.Spans.Add(thisSpan);
                    ct += data.Length;
                    data = "";
                }
            }

            if (endsWithKutouten)
            {
                Span thisColorSpan = new Span
                {
                    TextColor = color,
                    Text = "。",
                    FontFamily = "UD Digi Kyokasho N-R",
                    FontSize = fontSize,
                };
                fs.Spans.Add(thisColorSpan);
            }

            return fs;
        }

        /// <summary>
        /// Returns the lowest index of any opening marker, or -1 when none is found.
        /// </summary>
        public static int FindColorMarker(string data)
        {
            int max = 10000;
            int firstPos = data.IndexOf("{");
            int secondPos= data.IndexOf("＜");
            int third = data.IndexOf("¡");
            int fourth = data.IndexOf("<");
            int fifth = data.IndexOf("「");
            int sixth = data.IndexOf("『");
            int seventh = data.IndexOf("（");
            int eighth = data.IndexOf("（");
            int nineth = data.IndexOf("à");

            int marker = max;
            if(firstPos > -1 && firstPos < marker)
            {
                marker = firstPos;
            }
            if (secondPos > -1 && secondPos < marker)
            {
                marker = secondPos;
            }
            if (fourth > -1 && fourth < marker)
            {
                marker = fourth;
            }
            if (fifth > -1 && fifth < marker)
            {
                marker = fifth;
            }
            if(sixth > -1 && sixth < marker)
            {
                marker = sixth;
            }
            if (seventh > -1 && seventh < marker)
            {
                marker = eighth;
            }
            if (third > -1 && third < marker)
            {
                marker = third;
            }
            if (nineth > -1 && nineth < marker)
            {
                marker = nineth;
            }
            if (marker != max)
            {
                return marker;
            }

            return -1;
        }

        public static bool IsColorStartMarker(string c)
        {
            if(c == "{") { return true; }
            if(c == "＜") { return true; }
            if(c == "¡") { return true; }
            if(c == "<") { return true; }
            if(c == "「") { return true; }
            if(c == "『") { return true; }
            if(c == "（") { return true; }
            if(c == "à") { return true; }
            return false;
        }

        /// <summary>
        /// Removes every opener and closer, whether paired or not.
        /// </summary>
        public static string StringWithoutColorMarkers(string data)
        {
            return data.Replace("{", "")
                .Replace("}", "")
                .Replace("＜", "")
                .Replace("＞", "")
                .Replace("¡", "")
                .Replace("¿", "")
                .Replace("<", "")
                .Replace(">", "")
                .Replace("「", "")
                .Replace("」", "")
                .Replace("『", "")
                .Replace("』", "")
                .Replace("（", "")
                .Replace("）", "")
                .Replace("à", "")
                .Replace("À", "");
        }

        /// <summary>
        /// Any other input yields an empty string.
        /// </summary>
        public static string GetEndChar(string startChar)
        {
            switch(startChar)
            {
                case "{": return "}";
                case "＜": return "＞";
                case "¡": return "¿";
                case "<": return ">";
                case "「": return "」";
                case "『": return "』";
                case "（": return "）";
                case "à": return "À";
            }
            return "";
        }

        /// <summary>
        /// Other characters fall back to baseColor; FuriganaHelper passes Color.Transparent here.
        /// </summary>
        public static Color GetColor(string startChar, Color baseColor)
        {
            switch (startChar)
            {
                case "{": return Color.FromRgb(188, 40, 54);
                case "＜": return Color.FromRgb(46, 108, 189);
                case "¡": return Color.FromRgb(54, 135, 229);
                case "<": return Color.FromRgb(255, 112, 0);
                case "「": return Color.FromRgb(109, 166, 70);
                case "『": return Color.FromRgb(116, 87, 189);
                case "（": return Color.FromRgb(95, 70, 52);
                case "à": return Color.FromRgb(134, 146, 162);
            }
            return baseColor;
        }

    }
}
