/*
 * Supplies the shared steps for writing levels, word groups and words to the database. A subclass
 * sets the LevelID, GroupID and WordID counters, adds a level, and then hands a vocabulary list to
 * SplitWordListIntoGroups. That method cuts the list into groups for AddWordGroup, which stores
 * each group and feeds its words to AddWordToGroup; that call creates a progress record and the
 * word row. The counters and kjList live on the instance across calls, so groups must be added in
 * lesson order for the first-kanji flags to be right. cordLoader must be set before any group is
 * added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Xamarin.Essentials;

using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.Model.Loader
{
    public class Loader
    {
        /// <summary>
        /// These hold the next ids to hand out. The short AddLevel overload uses and advances
        /// LevelID, SplitWordListIntoGroups uses GroupID and AddWordGroup advances it, and
        /// AddWordGroup advances WordID once per word.
        /// </summary>
        internal int LevelID;
        internal int GroupID;
        internal int WordID;
        /// <summary>
        /// Holds the single-kanji characters seen so far across all groups of this instance; it is
        /// used to flag a word as the first occurrence of its kanji.
        /// </summary>
        internal string kjList = "";
        internal CordLoader cordLoader;

        public void Init(){
            cordLoader = new CordLoader();
        }

        /// <summary>
        /// Uses the LevelID counter as the new level's id and advances it, then reads the level
        /// back by tier and order.
        /// </summary>
        public async Task<L> AddLevel(int order, int tier, string title, string detailTitle, string iconChar, string fontType, string levelDetailTitle){
            await DB.AddL(LevelID, order, tier, detailTitle, iconChar, fontType, levelDetailTitle, title).ConfigureAwait(false);
            LevelID++;
            return await DB.GetLevelWithTierAndOrder(tier, order).ConfigureAwait(false);
        }

        /// <summary>
        /// Works like the other overload but takes an explicit id and leaves LevelID untouched.
        /// </summary>
        public async Task<L> AddLevel(int id, int order, int tier, string title, string detailTitle, string iconChar, string fontType, string levelDetailTitle){
            await DB.AddL(id, order, tier, detailTitle, iconChar, fontType, levelDetailTitle, title).ConfigureAwait(false);
            return await DB.GetLevelWithTierAndOrder(tier, order).ConfigureAwait(false);
        }

        public async Task AddWordGroup(int groupID, int order, int level, List<WebModels.Vocab> words){
            
            // Tracks only the kanji seen in this group; it starts empty for every group, so cords
            // are looked up again when a kanji reappears in a later group.
            string learnedKj = string.Empty;
            App.Output("");

            await DB.AddG(groupID, level, order, GetGroupTitleFromWords(words), GetGroupDetailTitleFromWords(words)).ConfigureAwait(false);

            // The group is read back to get its pk, which each word row refers to.
            G g = await DB.GetGroupWithId(groupID).ConfigureAwait(false);

            for (int i = 0; i < words.Count; i++)
            {
                // This runs before kjList is extended, so IsFirstSingleKj still sees the word's
                // kanji as new on its first appearance.
                await AddWordToGroup(words[i],i,learnedKj,cordLoader,g.pk,WordID, kjList).ConfigureAwait(false);
                if (KanaHelper.IsSingleKjWord(words[i].KjAppKj) && !kjList.Contains(KanaHelper.StringWithoutKanas(words[i].KjAppKj))){
                    kjList = kjList + KanaHelper.StringWithoutKanas(words[i].KjAppKj);
                }
                if (KanaHelper.IsSingleKjWord(words[i].KjAppKj) && !learnedKj.Contains(KanaHelper.StringWithoutKanas(words[i].KjAppKj))){
                    learnedKj = learnedKj + KanaHelper.StringWithoutKanas(words[i].KjAppKj);
                }
                WordID++;
            }

            GroupID++;
        }

        public static async Task AddWordToGroup(WebModels.Vocab vocab, int groupOrder, string learnedKj, CordLoader cordLoader, int gPK, int wordID, string kjList){
            // Progress records are keyed by kanji and kana joined by a bar, with dots dropped from
            // the kana: "今" and "い.ま" give "今|いま".
            string unid = vocab.KjAppKj + "|" + vocab.KjAppK.Replace(".", "");
            await DB.AddNewProg(unid, groupOrder, false).ConfigureAwait(false);
            Prog prog = await DB.GetProg(unid).ConfigureAwait(false);

            var o = vocab;
            string oKj = KanaHelper.StringWithoutKanas(o.KjAppKj);

            string cordsForWord = "";
            string relsForWord = "";
            // Cords and rels are filled only for a one-character kanji part not yet seen in this
            // group; a missing CordData leaves both empty.
            if (oKj.Length == 1 && !learnedKj.Contains(oKj)){
                CordData cordData = cordLoader.CordDataForWord(KanaHelper.StringWithoutKanas(o.KjAppKj));
                cordsForWord = cordData == null ? "" : cordData.Cords;
                relsForWord = cordData == null ? "" : cordData.Rels;

                learnedKj = learnedKj + oKj;
            }

            await DB.AddW(wordID, gPK, prog.id, o.KjAppKj, o.KjAppK, EscapeSpecialCharsForSqlite(o.KjAppEng), "", o.KjAppSpecialType, IsFirstSingleKj(kjList, o.KjAppKj), cordsForWord, relsForWord).ConfigureAwait(false);
        }

        /// <summary>
        /// Doubles single quotes, so "it's" is stored as "it''s".
        /// </summary>
        static string EscapeSpecialCharsForSqlite(string inString) {
            return inString.Replace("'", "''");
        }
        
        /// <summary>
        /// Returns true when kj is a single-kanji word whose kanji is not yet in kjList; the
        /// instance field is extended by AddWordGroup after the call.
        /// </summary>
        static bool IsFirstSingleKj(string kjList, string kj){
            if (KanaHelper.IsSingleKjWord(kj)){
                string kjString = KanaHelper.StringWithoutKanas(kj);
                if (!kjList.Contains(kjString)){
                    kjList = kjList + kjString;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks a short group title in priority order. It takes the kanji of the first
        /// single-kanji word, else the first two-character KJ, else the first two-character K.
        /// Failing those, it uses the first two characters of the first word's KJ or K, or K's
        /// first character. It needs a non-empty list because the fallback reads words[0].
        /// </summary>
        static string GetGroupTitleFromWords(List<WebModels.Vocab> words){
            string returnKJ = "";
            /// First check of there is a 1 Kj
            words.ForEach(o => { if (String.IsNullOrEmpty(returnKJ) && KanaHelper.IsSingleKjWord(o.KjAppKj)) {
                returnKJ = KanaHelper.StringWithoutKanas(o.KjAppKj);}} );
            if (!string.IsNullOrEmpty(returnKJ)){
                return returnKJ;
            }

            /// Then check of there is a 2 Kj
            words.ForEach(o => { if (String.IsNullOrEmpty(returnKJ) && o.KjAppKj.Length == 2) {
                returnKJ = o.KjAppKj;}} );
            if (!string.IsNullOrEmpty(returnKJ)){
                return returnKJ;
            }

            /// Just a 1 word
            words.ForEach(o => { if (String.IsNullOrEmpty(returnKJ) && o.KjAppK.Length == 2) {
                returnKJ = o.KjAppK;}} );
            if (!string.IsNullOrEmpty(returnKJ)){
                return returnKJ;
            }

            // Fallback
            if (words[0].KjAppKj.Length >= 2) { return words[0].KjAppKj.Substring(0,2); }
            if (words[0].KjAppK.Length >= 2) { return words[0].KjAppK.Substring(0,2); }
            return words[0].KjAppK.Substring(0,1);
        }

        /// <summary>
        /// Joins each word's KJ, or its K when KJ is empty, with commas. A word is skipped when it
        /// would bring the length to 25 or more, and a later shorter word can still fit. The
        /// separator is not counted, so with 20 characters so far a 4-character word fits and gives
        /// 26 characters, while a 5-character word is skipped.
        /// </summary>
        static string GetGroupDetailTitleFromWords(List<WebModels.Vocab> words){
            int maxDetailTitleLength = 25;
            string returnString = "";
            string comma = "";
            words.ForEach(o => { string newVocab = String.IsNullOrEmpty(o.KjAppKj) ? o.KjAppK : o.KjAppKj;
                if (returnString.Length + newVocab.Length < maxDetailTitleLength){
                returnString = returnString + comma + newVocab; comma = ", ";}});
            return returnString;
        }

        /// <summary>
        /// Empties levels, groups, words and progress records, so a fresh load can reuse their ids
        /// and unids.
        /// </summary>
        public static async Task ClearData(){
            await DB.DeleteAllLevels().ConfigureAwait(false);
            await DB.DeleteAllGroups().ConfigureAwait(false);
            await DB.DeleteAllWords().ConfigureAwait(false);
            await DB.DeleteAllProg().ConfigureAwait(false);   
        }

        /// <summary>
        /// Cuts the list into groups of four. When five or six items remain after a full group,
        /// they become one group of five or two groups of three. Traced through: 9 items give 4+5,
        /// 10 give 4+3+3, 7 give 4+3, and 5 give 4+1, since only one item remains at the check. A
        /// null list adds nothing, and GroupID serves as both group id and order.
        /// </summary>
        internal async Task SplitWordListIntoGroups(int levelPK, List<WebModels.Vocab> serverData){
            if (serverData == null) { return; }
            var vocabsToAdd = new List<WebModels.Vocab>();
            for (int i = 0; i < serverData.Count; i++){
                if (vocabsToAdd.Count == 4){
                    await AddWordGroup(GroupID, GroupID, levelPK, vocabsToAdd).ConfigureAwait(false);
                    vocabsToAdd.Clear();
                    int itemsLeft = serverData.Count - i;
                    App.Output(itemsLeft);
                    if (itemsLeft == 5) { 
                        vocabsToAdd.Add(serverData[i]); 
                        vocabsToAdd.Add(serverData[i+1]); 
                        vocabsToAdd.Add(serverData[i+2]); 
                        vocabsToAdd.Add(serverData[i+3]); 
                        vocabsToAdd.Add(serverData[i+4]); 
                        await AddWordGroup(GroupID, GroupID, levelPK, vocabsToAdd).ConfigureAwait(false);
                        vocabsToAdd.Clear();
                        // Leaving the loop here skips the add below, so serverData[i] is not added
                        // twice.
                        break;
                    } else if (itemsLeft == 6) { 
                        vocabsToAdd.Add(serverData[i]); 
                        vocabsToAdd.Add(serverData[i+1]); 
                        vocabsToAdd.Add(serverData[i+2]); 
                        await AddWordGroup(GroupID, GroupID, levelPK, vocabsToAdd).ConfigureAwait(false);
                        vocabsToAdd.Clear();

                        vocabsToAdd.Add(serverData[i+3]); 
                        vocabsToAdd.Add(serverData[i+4]); 
                        vocabsToAdd.Add(serverData[i+5]); 
                        await AddWordGroup(GroupID, GroupID, levelPK, vocabsToAdd).ConfigureAwait(false);
                        vocabsToAdd.Clear();
                        break;
                    }
                    
                }
                vocabsToAdd.Add(serverData[i]);
            }
            // Stores the remainder, or the whole list when it has four or fewer items.
            if (vocabsToAdd.Count > 0){
                await AddWordGroup(GroupID, GroupID, levelPK, vocabsToAdd).ConfigureAwait(false);
            }
        }
    }
}
