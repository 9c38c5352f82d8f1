/*
 * Removes duplicated rows from the local database: groups whose detail title equals a fixed
 * string, tier-5 level rows that repeat a sortOrder, and word rows that repeat KJ, K and ENG
 * within one group. Reads go through DB, and each deletion is a raw SQL statement. When a group
 * loses words, its detail title is rebuilt from the words left and written back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Model.SQLEntities;
using Xamarin.Essentials;

namespace J5.Model
{
	public static partial class Migration
    {
        private static async Task RemoveDupicateLevelsAndGroups()
        {
            (await DB.GetAllGroups().ConfigureAwait(false)).Where(o => o.detailTitle == "asdf").ToList().ForEach(o => DB.ExecuteAsync($"DELETE FROM G WHERE PK = {o.pk}"));

            List <L> allN1Levels = await DB.GetLevelsForTier(5).ConfigureAwait(false);

            allN1Levels.ForEach(o =>
			{
                // Each level deletes the first match in list order with a higher pk. For pks 1, 2,
                // 3 in that order, 1 removes 2 and 2 removes 3, so only 1 is kept.
                L definiteFirstDuplicatedLevel = allN1Levels.Where(l => l.tier == o.tier && l.sortOrder == o.sortOrder && l.pk > o.pk).FirstOrDefault();

				if (definiteFirstDuplicatedLevel != null)
				{
                    DB.ExecuteAsync($"DELETE FROM L WHERE PK = {definiteFirstDuplicatedLevel.pk}");
                }
            });
        }

        private static string GetGroupDetailTitleFromWords(List<W> words)
        {
            const int maxDetailTitleLength = 25;
            string returnString = "";

            string comma = "";

            words.ForEach(o =>
                {
                    // KJ is used unless it is null or empty, in which case K is used.
                    var hiraganaKanji = string.IsNullOrEmpty(o.KJ) ? o.K : o.KJ;

                    // The limit counts the current title and the new word but not the comma. A
                    // word that does not fit is skipped, yet a shorter word later in the list can
                    // still be added.
                    if (returnString.Length + hiraganaKanji.Length < maxDetailTitleLength)
                    {
                        returnString = returnString + comma + hiraganaKanji;
                        comma = ", ";
                    }
                }
            );

            return returnString;
        }

        private static async Task FixRevampDuplicateWordAdditions()
        {
            var words = await DB.GetAllWordsInOrder();
            var groups = await DB.GetAllGroups().ConfigureAwait(false);

            groups.ForEach(o =>
            {
                bool wordsRemoved = false;

                var wordsForThisGroup = words.Where(w => w.G == o.pk).ToList();

                wordsForThisGroup.ForEach(w =>
                {
                    W definiteFirstDuplicatedWord = wordsForThisGroup.Where(ww => ww.KJ == w.KJ && ww.K == w.K && ww.ENG == w.ENG && ww.PK != w.PK).FirstOrDefault();

                    // Only the copy with the higher PK of each matching pair is deleted, so the
                    // lowest PK survives.
                    if (definiteFirstDuplicatedWord != null && w.PK > definiteFirstDuplicatedWord.PK)
                    {
                        wordsRemoved = true;
						DB.ExecuteAsync($"DELETE FROM W WHERE PK = {w.PK}").GetAwaiter().GetResult();
					}
                });

                if(wordsRemoved)
				{
                    // Words are read again after the deletes, so the title is built only from the
                    // words that remain.
                    var groupWords = DB.GetWords(o.pk).GetAwaiter().GetResult();
                    var d = GetGroupDetailTitleFromWords(groupWords);
                    // Single quotes are doubled so the title stays valid inside the SQL string
                    // literal.
                    DB.ExecuteAsync($"UPDATE G SET DETAILTITLE = '{d.Replace("'", "''")}' WHERE PK = {o.pk}");
                }
            });
        }
	}
}
