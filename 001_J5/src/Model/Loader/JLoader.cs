/*
 * Reloads the lesson data when a probe lookup shows the stored words are not what this loader
 * expects. It clears every table, writes one level and its words through the base Loader helpers,
 * and then prints the verifier's report on the new data.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Newtonsoft.Json;
using Xamarin.Essentials;

using J5.Helpers;
using J5.Model.SQLEntities;

namespace J5.Model.Loader
{
    public class JLoader: Loader
    {
        public JLoader()
        {
        }

        public async Task LoadData (){
            W w = await DB.GetWord("今", "いま").ConfigureAwait(false);
            // A missing 今/いま word, or one whose id is not 37, means the stored data does not
            // match, so everything is rebuilt; otherwise nothing happens.
            if (w == null || w.id != 37)
            {
                // This is created before loading because AddWordGroup passes it to AddWordToGroup
                // for cord lookups.
                cordLoader = new CordLoader();
                
                await ClearData().ConfigureAwait(false);
                await LoadLesson1Data().ConfigureAwait(false);
                await LoadedDataVerifier.VerifyKjAppData().ConfigureAwait(false);
            }
        }

        async Task LoadLesson1Data(){
            // The counters restart so that the level gets id 1, the first group id 1 and the first
            // word id 0.
            GroupID = 1;
            WordID = 0;
            LevelID = 1;

            await AddLevel(1, 1, "Lesson 1", "", "今", "kanji","").ConfigureAwait(false);

            List<WebModels.Vocab> words = new List<WebModels.Vocab>();

            words.Add( new WebModels.Vocab("","あのう","um..", ""));
            words.Add( new WebModels.Vocab("","はい","yes", ""));
            words.Add( new WebModels.Vocab("","そうです","That’s right.", ""));
            words.Add( new WebModels.Vocab("","そうですか","I see, Is that so?", "")); 

            // With four words the split loop never reaches its flush check, so all four are stored
            // as one group by the trailing call.
            await SplitWordListIntoGroups(1, words).ConfigureAwait(false);
        }
    }
}
