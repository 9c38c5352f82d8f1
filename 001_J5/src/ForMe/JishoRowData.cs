/*
 * Turns a Jisho entry into display rows for the linking lists: a header, one selectable row per
 * reading, and a blank spacer.
 */
using System.Collections.Generic;
using WebModels;
using Xamarin.Forms;

namespace J5.ForMe
{
    public class JishoRowData
    {
        public JishoRowData() { }

        public JishoRowData(Color textColor, string text)
        {
            TextColor = textColor;
            Text = text;
        }

        public JishoRowData(Color textColor, int jishoId, int readingIndex, string text) : this(textColor, text)
        {
            JishoId = jishoId;
            ReadingIndex = readingIndex;
        }

        /// <summary>
        /// The header shows freq with kj and k, or with k alone when kj is empty. For example,
        /// summary "x;;a;;b" gives rows "  a" with ReadingIndex 1 and "  b" with ReadingIndex 2;
        /// the piece before the first ";;" is not shown. Only reading rows carry a JishoId, so
        /// selecting the header or the spacer does nothing in either view model.
        /// </summary>
        public static IEnumerable<JishoRowData> RowsForJisho(Jisho jisho)
        {
            yield return new JishoRowData(Color.White, string.IsNullOrEmpty(jisho.kj) ? $"{jisho.freq} {jisho.k}" : $"{jisho.freq} {jisho.kj}  -  {jisho.k}");
            var summaries = jisho.summary.Split(";;");
            for (int i = 1; i < summaries.Length; i++)
            {
                yield return new JishoRowData(Color.White, (int)jisho.id, i, "  " + summaries[i]);
            }
            yield return new JishoRowData();
        }

        public string Text { get; }
        public Color TextColor { get; } = Color.White;
        public Color BackgroundColor => Color.Transparent;
        public int? JishoId { get; }
        public int ReadingIndex { get; }
    }
}
