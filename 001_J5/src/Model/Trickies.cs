/*
 * Builds wrong-answer options for multiple-choice and character-pick questions about a word. Each
 * builder gathers candidates from progressively wider sources until it has enough: the word's own
 * group when cramming, nearby groups, learned words, then a fixed list. The correct answer is
 * inserted last at a random index, or at a fixed index when App.AdminMode is set. TrickyData
 * returns the options with the index of the correct one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Model.SQLEntities;
using System;
using J5.Helpers;
using System.Text.RegularExpressions;

namespace J5.Model
{
	public class TrickyData
	{
		/// <summary>
		/// Index of the correct text within OptionTexts.
		/// </summary>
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

		/// <summary>
		/// Drops words with the same KJ as the question. The method contains no await and completes
		/// synchronously.
		/// </summary>
		static async Task<List<W>> FilterAnyWithSameQuestion(List<W> inputList, W questionWord)
		{
			return inputList.Where(o => o.KJ != questionWord.KJ).ToList();
		}

		/// <summary>
		/// Aims for 3 distractors, giving a 4-option list once the correct answer is added.
		/// </summary>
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
				// For kana options, words sharing the question's English are also excluded, so a
				// synonym is not offered as wrong.
				if (eng) { AddRandomFromListUntilFull(w.ENG, random, trickies, wordList.Select(o => o.ENG).ToList()); }
				else { AddRandomFromListUntilFull(w.KShow, random, trickies, wordList.Where(o => o.ENG != w.ENG).Select(o => o.KShow).ToList()); }
			}

			if (trickies.Count < 3)
			{
				// Add from nearby words
				for (int i = 0; i <= 3; i++)
				{
					// Searches groups G through G+3, including the word's own group again; each
					// call adds nothing once 3 are held.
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

			// Fixed lists used only when every source above left fewer than 3; the helper skips
			// the correct text and duplicates.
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

			// Example: 3 distractors give Next(4), so the correct one lands at 0 to 3; admin mode
			// always uses 3, the last slot.
			correct = GetCorrectIndex(random, 3, trickies.Count);

			if (eng) { trickies.Insert(correct, w.ENG); }
			else { trickies.Insert(correct, w.KShow); }

			return new TrickyData(correct, trickies);
		}

		/// <summary>
		/// Returns one string of characters to pick from: the word's kanji mixed among distractor
		/// kanji, 9 characters in all when enough are found. Example: KJ with 2 kanji leaves room
		/// for 7 distractors.
		/// </summary>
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
				// AddUniqueKj keeps distractors unique and out of the correct set.
				wordList.ForEach((o) => { trickies = AddUniqueKj(random, maxTrickyCount, correctKanjis, trickies, J5.Helpers.KanaHelper.StringWithoutKanas(o.KJ)); });
			}
			
			if(trickies.Length < maxTrickyCount)
			{
				// Add from nearby words
				for (int i = -4; i <= 4; i++)
				{
					// Groups G-4 through G+4 around the word's group.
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

				// Each fixed character is removed once taken, so none is drawn twice from this
				// list; Next(0) returns 0, so an empty string still gets its first character.
				while (trickies.Length < maxTrickyCount)
				{
					var takeIndex = random.Next(wordList.Count);
					var insertIndex = random.Next(trickies.Length);
					trickies = trickies.Insert(insertIndex, wordList[takeIndex]);
					wordList.RemoveAt(takeIndex);
				}
			}

			// Non-admin mode inserts each correct character at a random position from 0 to Length.
			// Admin mode puts the first at the end and the rest from the front in order: "日本語"
			// over "abcdef" gives "本語abcdef日".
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

		/// <summary>
		/// Options are readings with bracketed furigana, using the word's JShowWithNaIfAvail.
		/// </summary>
		public static async Task<TrickyData> Js(W w, bool cramming)
		{
			return await KanjiWordOptions(w, o => o.JShowWithNaIfAvail, new List<string> { "一緒[いっしょ]", "傘[かさ]", "走[はし]る", "新幹線[しんかんせん]", "桜[さくら]", "聞[き]く", "鍵[かぎ]", "飛行機[ひこうき]" }).ConfigureAwait(false);
		}

		public static async Task<TrickyData> KanjiWords(W w, bool cramming)
		{
			return await KanjiWordOptions(w, o => o.KjShow, new List<string> { "一緒", "傘", "走る", "新幹線", "桜", "聞く", "鍵", "飛行機" }).ConfigureAwait(false);
		}

		/// <summary>
		/// Shared by Js and KanjiWords: text selects which form of each word is shown, and fallback
		/// fills any remaining slots.
		/// </summary>
		static async Task<TrickyData> KanjiWordOptions(W w, Func<W, string> text, List<string> fallback)
		{
			var random = new System.Random();
			var trickies = new List<string>();

			// Nearby words first, then learned words, then the fallback list
			for (int i = 0; i <= 3 && trickies.Count < 3; i++)
				AddKanjiWords(w, text, random, trickies, await DB.GetWords(w.G + i).ConfigureAwait(false));

			// Learned words are consulted only if the nearby groups left fewer than 3.
			if (trickies.Count < 3)
				AddKanjiWords(w, text, random, trickies, await DB.GetLearnedWords(100).ConfigureAwait(false));

			// Called every time; it adds nothing when 3 are already held.
			AddRandomFromListUntilFull(text(w), random, trickies, fallback);

			var correct = GetCorrectIndex(random, 3, trickies.Count);
			trickies.Insert(correct, text(w));

			return new TrickyData(correct, trickies);
		}

		static void AddKanjiWords(W w, Func<W, string> text, System.Random random, List<string> trickies, List<W> wordList)
		{
			// Skips words with the same KJ or English, and kana-only words whose KJ has no kanji
			// left after StringWithoutKanas.
			AddRandomFromListUntilFull(text(w), random, trickies, wordList.Where(o => o.KJ != w.KJ && o.ENG != w.ENG && KanaHelper.StringWithoutKanas(o.KJ).Length > 0).Select(text).ToList());
		}

		public static async Task<TrickyData> FuriganaReplacement(W w, bool cramming)
		{
			// Captures the text inside each [..] pair, i.e. each furigana reading in JShow.
			var furigana = new Regex(@"\[([^\]]*)\]");
			var matches = furigana.Matches(w.JShow);
			if (matches.Count == 0)
				return await KanaWords(w, cramming).ConfigureAwait(false);

			// Same word, one furigana swapped for a reading of another word
			var random = new System.Random();
			// The reading pool comes from the word's group when cramming and from learned words
			// otherwise, plus fixed readings.
			var wordList = cramming ? await DB.GetWords(w.G).ConfigureAwait(false) : await DB.GetLearnedWords(100).ConfigureAwait(false);
			var readings = wordList.SelectMany(o => furigana.Matches(o.JShow).Select(m => m.Groups[1].Value)).ToList();
			readings.AddRange(new List<string> { "か", "し", "みず", "やま", "ひと", "がく", "せい", "にち", "ほん", "じん" });

			var trickies = new List<string>();
			for (var retryCount = 0; trickies.Count < 3 && retryCount < 50; retryCount++)
			{
				var match = matches[random.Next(matches.Count)];
				// Rebuilds JShow with one bracket's reading replaced. Example: "走[はし]る" matches at
				// index 1 with length 4, giving "走[" + reading + "]る".
				var option = w.JShow.Substring(0, match.Index) + "[" + readings[random.Next(readings.Count)] + "]" + w.JShow.Substring(match.Index + match.Length);
				// Drawing the same reading gives the original text and is skipped; after 50 tries
				// fewer than 3 options may exist.
				if (option != w.JShow && !trickies.Contains(option))
					trickies.Add(option);
			}

			var correct = GetCorrectIndex(random, 3, trickies.Count);
			trickies.Insert(correct, w.JShow);

			return new TrickyData(correct, trickies);
		}

		public static async Task<List<string>> KjCharsList(W w, bool cramming, int count)
		{
			var random = new System.Random();
			var correctKanjis = KanaHelper.StringWithoutKanas(w.KjShow);
			// Splits the KjChars string into single characters, drops any found in the KjShow
			// kanji, and keeps count-1 of them.
			var trickies = (await KjChars(w, cramming).ConfigureAwait(false))
				.Where(o => !correctKanjis.Contains(o))
				.Select(o => o.ToString())
				.Take(count - 1)
				.ToList();

			// The correct kanji go in as one entry; admin mode places it first.
			trickies.Insert(GetCorrectIndex(random, 0, trickies.Count), correctKanjis);

			return trickies;
		}

		public static async Task<W> TrickyForWord(System.Random random, W w, List<W> auxWords, List<W> learnedWords, List<W> exclude)
		{
			// If auxWords holds a word with the same JShow, candidates come from auxWords;
			// otherwise from learned words of the same TYPE.
			var sameKindWords = auxWords.Any(o => o.JShow == w.JShow) ? auxWords : learnedWords.Where(o => o.TYPE == w.TYPE).ToList();
			return await RandomLearnedWord(random, sameKindWords, exclude).ConfigureAwait(false);
		}

		public static async Task<W> RandomLearnedWord(System.Random random, List<W> learnedWords, List<W> exclude)
		{
			var candidates = learnedWords.Where(o => !exclude.Any(e => e.JShow == o.JShow)).ToList();
			// Returns null when every candidate shares a JShow with an excluded word.
			return candidates.Count == 0 ? null : candidates[random.Next(candidates.Count)];
		}

		/// <summary>
		/// Moves up to 3 entries into currentList, changing both lists. Every drawn candidate is
		/// removed from toAddList whether accepted or not, so each is tried once, for at most 20
		/// draws. Every call site passes a freshly built list.
		/// </summary>
		static void AddRandomFromListUntilFull(string correctString, System.Random random, List<string> currentList, List<string> toAddList)
		{
			for (var retryCount = 0; currentList.Count < 3 && toAddList.Count > 0 && retryCount < 20; retryCount++)
			{
				var index = random.Next(toAddList.Count);
				// Next(Count) never picks the end position; an empty list gives 0.
				var insertIndex = random.Next(currentList.Count);
				var toTestAddString = toAddList[index];

				if (toTestAddString != correctString && !currentList.Contains(toTestAddString))
				{
					currentList.Insert(insertIndex, toTestAddString);
				}

				toAddList.RemoveAt(index);
			}
		}

		/// <summary>
		/// Adds each character of kjOnlyString that is neither already present nor a correct kanji,
		/// at a random position, until maxCount is reached, and returns the new string.
		/// </summary>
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
				// Next(count+1) allows the correct answer after the last distractor.
				adminReturn = random.Next(currentListCount + 1);
			}
			return adminReturn;
		}
	}
}
