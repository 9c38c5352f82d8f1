/*
 * Two migration steps for readings; each returns an already completed task without doing any work.
 */
using System.Threading.Tasks;

namespace J5.Model
{
    public static partial class Migration
    {
        private static Task AddReadings_N1()
        {
            return Task.CompletedTask;
        }

        private static Task AddReadings_OLDDATA_N1()
        {
            return Task.CompletedTask;
        }
    }
}
