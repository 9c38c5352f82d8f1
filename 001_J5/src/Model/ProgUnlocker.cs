/*
 * Initializes progress for each word whose unlock group id matches the given group, running all of
 * it on a thread-pool task.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using J5.Model.SQLEntities;
using Xamarin.Essentials;

namespace J5.Model
{
    public static class ProgUnlocker
    {
        public static Task UnlockProgsForGID(int groupId)
        {
            return Task.Run(async () =>
            {
                (await DB.GetWordsWithUnlockGroupId(groupId).ConfigureAwait(false)).ForEach(o =>
                {
                    // Blocks on each initialization, so words are handled one at a time in list
                    // order.
                    ProgressModel.InitializeProgressForW(o).GetAwaiter().GetResult();
                });
            });
        }
    }
}
