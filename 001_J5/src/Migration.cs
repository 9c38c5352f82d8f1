using System;
using System.Linq;
using System.Threading.Tasks;
using J5.Model.SQLEntities;

namespace J5.Model
{
    public static partial class Migration
    {
        /// <summary>
        /// Converts old data model to J5 data model, preserving all data.
        /// <para>
        /// NOTE: On first run, Old DB <i>may</i> already exists and have a mix of old and new information. Fix/finish as needed.
        /// </para>
        /// </summary>
        /// <returns></returns>
        public static async Task MigrateFromOldDB()
        {
            try
            {
                bool oldDB = false;
                // A ZSETTINGS table marks a database from the old model, and only then is the J3
                // step run.
                if (await DB.TableExistsAsync("ZSETTINGS").ConfigureAwait(false))
                {
                    oldDB = true;
                    await MigrateFromJ3Async().ConfigureAwait(false);
                }
                SETTINGS s = await DB.GetSettingsAsync().ConfigureAwait(false);
                if (s.MYMIGRATIONNUM < 1000)
                {
                    await MigrateToJ5Async().ConfigureAwait(false);
                    s.id = 1;
                    s.MYMIGRATIONNUM = 1000;
                }
                if (string.IsNullOrEmpty(s.InstalledVersion))
                    s.InstalledVersion = oldDB ? "j3" : Xamarin.Essentials.AppInfo.VersionString;

                await DB.AddColumnToTable("SETTINGS", "VIBRATEONWRONG", Enumerations.SqliteColumnType.INTEGER, "1").ConfigureAwait(false);
                // Settings, including the migration number of 1000, are saved only here, so a
                // SQLite failure on an earlier line leaves the number unsaved and the J5 step runs
                // again on the next call.
                await DB.AddOrUpdateAsync(s).ConfigureAwait(false);
            }
            catch (SQLite.SQLiteException e)
            {
                App.Output(e.Message);
                App.Output(e.InnerException);
            }
        }

        /// <summary>
        /// Bridge to the second half of migration to give application a chance to finish initializing before step-heavy migration is run. Runs in separate thread.
        /// </summary>
        /// <returns></returns>
        public static async Task Migrate()
        {
            var settings = await DB.GetSettingsAsync().ConfigureAwait(false);
            // This is fire-and-forget: the caller returns before migration finishes, and
            // exceptions thrown inside Migrate(settings) are not observed here.
            _ = Task.Run(async () => { await Migrate(settings).ConfigureAwait(false); });
        }

        /// <summary>
        /// Resets the next review date to now for programs whose next review was set too far in the future.
        /// </summary>
        /// <returns></returns>
        private static async Task FixTwentyYearNextReviews()
        {
            var progs = await DB.GetProgs().ConfigureAwait(false);
            var exersWrong = progs.Where(o => o.ETOK_NEXTR > new DateTime(2025, 1, 1)).ToList();
            var toksWrong = progs.Where(o => o.KTOE_NEXTR > new DateTime(2025, 1, 1)).ToList();
            foreach (var o in exersWrong)
            {
                o.ETOK_NEXTR = DateTime.Now;
                o.ETOK_DIRTY = 1;
                o.LASTMODIFIED = DateTime.Now;
                await DB.AddOrUpdateAsync(o).ConfigureAwait(false);
            }
            // A program can be in both lists, so it may be saved twice, once per direction.
            foreach (var o in toksWrong)
            {
                o.KTOE_NEXTR = DateTime.Now;
                o.KTOE_DIRTY = 1;
                o.LASTMODIFIED = DateTime.Now;
                await DB.AddOrUpdateAsync(o).ConfigureAwait(false);
            }
        }
    }
}
