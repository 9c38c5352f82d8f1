/*
 * Checks the stored words for consistency and prints a report. Every word is read in stored order
 * and passed to several rule checks. Each check appends one message per problem and a blank
 * separator line if it found any. The whole list, framed by banner lines, is then written out
 * through App.Output. The checks only report; nothing in the database is changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.Model.Loader
{
    public static class LoadedDataVerifier
    {
        public async static Task VerifyKjAppData(){
            List<string> errorList = new List<string>();
            errorList.Add("=============================================");
            errorList.Add("== Data Verification                       ==");
            errorList.Add("=============================================");

            List<W> allWords = await DB.GetAllWordsInOrder().ConfigureAwait(false);

            VerifyAllKjLearnedBeforeUsedInMultipleKjWord(allWords, errorList);
            VerifyNoDuplicateEnglishes(allWords, errorList);
            VerifyNoDuplicateUnids(allWords, errorList);
            VerifyAllFirstSingleKjWordsHaveCords(allWords, errorList);
            AllHaveType(allWords, errorList);

            errorList.Add("=============================================");

            errorList.ForEach(o => App.Output(o));
        }

        /// <summary>
        /// This check depends on the words' stored order. A word whose kanji part, once kana are
        /// stripped, is one character marks that kanji as learned. Every character of a longer
        /// kanji part must already be learned at that point. For example, 日 listed after 今日 (with 今
        /// learned) yields "日 not learned before 今日". Words with no kanji part add nothing and are
        /// never flagged.
        /// </summary>
        static void VerifyAllKjLearnedBeforeUsedInMultipleKjWord(List<W> words, List<string> errorList){
            bool hasErrors = false;
            string learnedKjs = "";
            words.ForEach(o => {
                string kjStr = KanaHelper.StringWithoutKanas(o.KJ);
                if (kjStr.Length == 1){
                    learnedKjs = learnedKjs + kjStr;
                } else {
                    kjStr.ToList().ForEach(c => {
                        if (!learnedKjs.Contains(c)){
                            hasErrors = true;
                            errorList.Add(string.Format("{0} not learned before {1}",c, o.KJ));
                        }
                    });
                }
            });
            if (hasErrors) { errorList.Add(""); }
        }

        static void VerifyNoDuplicateEnglishes(List<W> words, List<string> errorList){
            bool hasErrors = false;
            words.ForEach(o => {
                // Each word is compared with all others, so a pair sharing ENG and SUBTYPE is
                // reported twice, once from each side.
                W dupe = words.Where(w => w.ENG == o.ENG && w.SUBTYPE == o.SUBTYPE && w.id != o.id).FirstOrDefault();
                if (dupe != null) { hasErrors = true; errorList.Add("Duplicate Eng: " + o.ENG + " (" + o.KJ + " | " + dupe.KJ + ")");} 
            });
            if (hasErrors) { errorList.Add(""); }
        }

        static void VerifyNoDuplicateUnids(List<W> words, List<string> errorList){
            bool hasErrors = false;
            words.ForEach(o => {
                // Words count as duplicates when both KJ and K match under different ids.
                W dupe = words.Where(w => w.KJ == o.KJ && w.K == o.K && w.id != o.id).FirstOrDefault();
                if (dupe != null) { hasErrors = true; errorList.Add("Duplicate UNID: " + o.KJ + " (" + o.ENG + " | " + dupe.ENG + ")");} 
            });
            if (hasErrors) { errorList.Add(""); }
        }

        static void VerifyAllFirstSingleKjWordsHaveCords(List<W> words, List<string> errorList){
            bool hasErrors = false;
            words.ForEach(o => {
                // Only words flagged as the first single-kanji occurrence must carry cords.
                if (o.FIRSTSINGLEKJ == 1) {
                    if (string.IsNullOrEmpty(o.CORDS) || o.CORDS == "") {
                        hasErrors = true; errorList.Add(o.KJ + " does not have cords");
                    }
                }
            });
            if (hasErrors) { errorList.Add(""); }
        }

        static void AllHaveType(List<W> words, List<string> errorList){
        }
    }
}
