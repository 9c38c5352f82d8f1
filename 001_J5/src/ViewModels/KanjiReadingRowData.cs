/*
 * Turns one word into a row of a kanji's reading list, with its reading, kanji form, English and
 * lesson number.
 */
using System.Linq;
using J5.Helpers;
using J5.Model.SQLEntities;
using Xamarin.Forms;

namespace J5.ViewModels
{
	public class KanjiReadingRowData
	{
		public KanjiReadingRowData(W word, string kj, G group)
		{
			// Takes the first furigana segment whose kanji contains this kanji, skipping segments
			// whose K is "!!!".
			var furigana = FuriganaHelper.GetFuriganaData(word.J ?? "", Color.White).FirstOrDefault(o => o.Kj.Contains(kj) && o.K != "!!!");
			// Falls back to the word's full kana form when no segment matches.
			Reading = furigana?.K ?? word.KShow;
			Word = word.KjShow;
			Eng = word.ENG;
			Lesson = group?.sortOrder.ToString() ?? "";
		}

		public string Reading { get; }
		public string Word { get; }
		public string Eng { get; }
		public string Lesson { get; }
	}
}
