using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Model.SQLEntities;
using System;
using J5.Helpers;

namespace J5.Model
{
	public class TrickyData
	{
		public int CorrectNum;
		public List<string> OptionTexts = new List<string>();

		public TrickyData(int CorrectNum, List<string> OptionTexts)
		{
			this.CorrectNum = CorrectNum;
			this.OptionTexts = OptionTexts;
		}
	}
	public static class Trickies
	{
		public static async Task<TrickyData> KanaWords(W w, bool cramming)
		{
			return await EngsOrKanas(w, false, cramming).ConfigureAwait(false);
		}

		public static async Task<TrickyData> Engs(W w, bool cramming)
		{
			return await EngsOrKanas(w, true, cramming).ConfigureAwait(false);
		}

		static async Task<List<W>> FilterAnyWithSameQuestion(List<W> inputList, W questionWord)
		{
			return inputList.Where(o => o.KJ != questionWord.KJ).ToList();
		}

		static async Task<TrickyData> EngsOrKanas(W w, bool eng, bool cramming)
		{
			// Get trickies
			var random = new System.Random();

			var trickies = new List<string>();
			var correct = 0;

			if (cramming)
			{
				// Cramming - add from same list, first
				var wordList = await DB.GetWords(w.G).ConfigureAwait(false);
				wordList = await FilterAnyWithSameQuestion(wordList, w).ConfigureAwait(false);
				if (eng) { AddRandomFromListUntilFull(w.ENG, random, trickies, wordList.Select(o => o.ENG).ToList()); }
				else { AddRandomFromListUntilFull(w.KShow, random, trickies, wordList.Where(o => o.ENG != w.ENG).Select(o => o.KShow).ToList()); }
			}

			if (trickies.Count < 3)
			{
				// Add from nearby words
				for (int i = 0; i <= 3; i++)
				{
					var wordList = await DB.GetWords(w.G + i).ConfigureAwait(false);
					wordList = await FilterAnyWithSameQuestion(wordList, w).ConfigureAwait(false);
					if (eng) { AddRandomFromListUntilFull(w.ENG, random, trickies, wordList.Select(o => o.ENG).ToList()); }
					else { AddRandomFromListUntilFull(w.KShow, random, trickies, wordList.Where(o => o.ENG != w.ENG).Select(o => o.KShow).ToList()); }
				}
			}

			if (trickies.Count < 3)
			{
				// Add from learned words
				var wordList = await DB.GetLearnedWords(100).ConfigureAwait(false);
				wordList = await FilterAnyWithSameQuestion(wordList, w).ConfigureAwait(false);
				if (eng) { AddRandomFromListUntilFull(w.ENG, random, trickies, wordList.Select(o => o.ENG).ToList()); }
				else { AddRandomFromListUntilFull(w.KShow, random, trickies, wordList.Where(o => o.ENG != w.ENG).Select(o => o.KShow).ToList()); }
			}

			if (trickies.Count < 3)
			{
				// Still not enough - add hyakuman words bruh
				if(eng)
				{
					var wordList = new List<string> { "together", "bridge", "to run", "to question", "bullet train", "cherry blossom", "bus stop", "to hear, to listen", "key", "door handle" };

					AddRandomFromListUntilFull(w.ENG, random, trickies, wordList);
				}
				else
				{
					var wordList = new List<string> { "いっしょ", "かさ", "はしる", "アルバイト", "しんかんせん", "さくら", "バス", "きく", "かぎ", "ひこうき" };

					AddRandomFromListUntilFull(w.KShow, random, trickies, wordList);
				}
			}

			correct = GetCorrectIndex(random, 3, trickies.Count);

			if (eng) { trickies.Insert(correct, w.ENG); }
			else { trickies.Insert(correct, w.KShow); }

			return new TrickyData(correct, trickies);
		}

		public static async Task<string> KjChars(W w, bool cramming)
		{
			var random = new System.Random();
			var correctKanjis = KanaHelper.StringWithoutKanas(w.KJ);
			var maxTrickyCount = 9 - correctKanjis.Length;

			var trickies = string.Empty;

			if (cramming)
			{
				// Cramming - add from same list, first
				var wordList = await DB.GetWords(w.G).ConfigureAwait(false);
				wordList.ForEach((o) => { trickies = AddUniqueKj(random, maxTrickyCount, correctKanjis, trickies, J5.Helpers.KanaHelper.StringWithoutKanas(o.KJ)); });
			}
			
			if(trickies.Length < maxTrickyCount)
			{
				// Add from nearby words
				for (int i = -4; i <= 4; i++)
				{
					var wordList = await DB.GetWords(w.G + i).ConfigureAwait(false);
					wordList.ForEach((o) => { trickies = AddUniqueKj(random, maxTrickyCount, correctKanjis, trickies, J5.Helpers.KanaHelper.StringWithoutKanas(o.KJ)); });
				}
			}
			
			if(trickies.Length < maxTrickyCount)
			{
				// Add from learned words
				var wordList = await DB.GetLearnedWords(20).ConfigureAwait(false);
				wordList.ForEach((o) => { trickies = AddUniqueKj(random, maxTrickyCount, correctKanjis, trickies, J5.Helpers.KanaHelper.StringWithoutKanas(o.KJ)); });
			}

			if(trickies.Length < maxTrickyCount)
			{
				// Still not enough - add hyakuman words bruh
				var wordList = new List<string> { "雨", "学", "生", "茶", "碗", "金", "日", "休", "見", "漢", "字", "昼", "飛", "行", "機" };

				while (trickies.Length < maxTrickyCount)
				{
					var takeIndex = random.Next(wordList.Count);
					var insertIndex = random.Next(trickies.Length);
					trickies = trickies.Insert(insertIndex, wordList[takeIndex]);
					wordList.RemoveAt(takeIndex);
				}
			}

			var adminFirstRun = true;
			var correctIndex = trickies.Length;
			while(correctKanjis.Length > 0)
			{
				if(!App.AdminMode)
				{
					correctIndex = random.Next(trickies.Length + 1);
				}

				trickies = trickies.Insert(correctIndex, correctKanjis[0].ToString());
				correctKanjis = correctKanjis.Remove(0, 1);
				correctIndex = adminFirstRun ? 0 : correctIndex + 1;
				adminFirstRun = false;
			}

			return trickies;
		}

		static void AddRandomFromListUntilFull(string correctString, System.Random random, List<string> currentList, List<string> toAddList)
		{
			for (var retryCount = 0; currentList.Count < 3 && toAddList.Count > 0 && retryCount < 20; retryCount++)
			{
				var index = random.Next(toAddList.Count);
				var insertIndex = random.Next(currentList.Count);
				var toTestAddString = toAddList[index];

				if (toTestAddString != correctString && !currentList.Contains(toTestAddString))
				{
					currentList.Insert(insertIndex, toTestAddString);
				}

				toAddList.RemoveAt(index);
			}
		}

		static string AddUniqueKj(System.Random random, int maxCount, string corrects, string currentList, string kjOnlyString)
		{
			foreach (char c in kjOnlyString)
			{
				if (currentList.Length < maxCount && !currentList.Contains(c) && !corrects.Contains(c))
				{
					var insertMarker = random.Next(currentList.Length);
					currentList = currentList.Insert(insertMarker, c.ToString());
				}
			}
			return currentList;
		}

		static int GetCorrectIndex(System.Random random, int adminIndex, int currentListCount)
		{
			int adminReturn = adminIndex;
			if (!App.AdminMode)
			{
				adminReturn = random.Next(currentListCount + 1);
			}
			return adminReturn;
		}
	}
}
