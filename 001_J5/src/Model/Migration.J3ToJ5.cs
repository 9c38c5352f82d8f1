/*
 * Migration helpers that rewrite a local SQLite store left by the j3 app into the j5 layout and
 * patch its word, group and progress rows. MigrateFromJ3Async strips Z prefixes from old table and
 * column names. MigrateToJ5Async then adds settings and dirty-flag columns, normalises the
 * progress date columns and copies E-to-K progress onto K-to-E. The two Fix methods act only while
 * InstalledVersion is "j3" and repair review schedules. The smaller helpers edit W rows keyed by
 * KJ and K, building SQL by string interpolation with EscapeSql around every text value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using J5.Extensions;
using J5.Helpers;
using J5.Model.Loader;
using J5.Model.SQLEntities;
using J5.Server;

namespace J5.Model
{
    public static partial class Migration
    {
        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil; a null value returns null, which interpolates as nothing between the
        /// quotes.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
        /// <summary>
        /// Overwrites the K-to-E next-review and pass dates of one Prog row, matched by id, with
        /// its E-to-K values.
        /// </summary>
        private static async Task CopyEToKToKToE(Prog prog)
        {
            await DB.ExecuteAsync($"Update Prog set KTOE_NEXTR = ETOK_NEXTR, KTOE_PASS = ETOK_PASS where id = {prog.id}").ConfigureAwait(false);
        }
        /// <summary>
        /// Joins folder and file with a forward slash, e.g. "a" and "b.mp3" give "a/b.mp3", and
        /// writes it to every W row whose KJ and K both match exactly.
        /// </summary>
        private static async Task AddAudioFileToWord(string kj, string k, string folder, string fileName)
        {
            string audioFile = $@"{folder}/{fileName}";
            await DB.ExecuteAsync($"Update W set AUDIOFILE = '{EscapeSql(audioFile)}' where KJ = '{EscapeSql(kj)}' AND K = '{EscapeSql(k)}'").ConfigureAwait(false);
        }
        /// <summary>
        /// Looks the word up by kj and k first; if that finds nothing it retries with
        /// k.Without("."). If both lookups miss, nothing is written and no error is raised.
        /// </summary>
        private static async Task UpdateWordEnglish(string kj, string k, string newE)
        {
            var wordUpdate = await DB.GetWord(kj, k).ConfigureAwait(false);
            if (wordUpdate != null)
            {
                wordUpdate.ENG = newE;
                await DB.UpdateAsync(wordUpdate).ConfigureAwait(false);
            }
            else
            {
                wordUpdate = await DB.GetWord(kj, k.Without(".")).ConfigureAwait(false);
                if (wordUpdate != null)
                {
                    wordUpdate.ENG = newE;
                    await DB.UpdateAsync(wordUpdate).ConfigureAwait(false);
                }
            }
        }
        /// <summary>
        /// Uses the same two-step lookup as UpdateWordEnglish but rewrites the key fields KJ and K
        /// too, so later lookups must use newKj and newK; newSpecialNote is stored in SUBTYPE.
        /// </summary>
        private static async Task UpdateWordAllData(string kj, string k, string newKj, string newK, string newEng, string newSpecialNote)
        {
            var wordUpdate = await DB.GetWord(kj, k).ConfigureAwait(false);
            if (wordUpdate != null)
            {
                wordUpdate.KJ = newKj;
                wordUpdate.K = newK;
                wordUpdate.ENG = newEng;
                wordUpdate.SUBTYPE = newSpecialNote;
                await DB.UpdateAsync(wordUpdate).ConfigureAwait(false);
            }
            else
            {
                wordUpdate = await DB.GetWord(kj, k.Without(".")).ConfigureAwait(false);
                if (wordUpdate != null)
                {
                    wordUpdate.KJ = newKj;
                    wordUpdate.K = newK;
                    wordUpdate.ENG = newEng;
                    wordUpdate.SUBTYPE = newSpecialNote;
                    await DB.UpdateAsync(wordUpdate).ConfigureAwait(false);
                }
            }
        }
        /// <summary>
        /// Same two-step lookup as UpdateWordEnglish, changing only K.
        /// </summary>
        private static async Task UpdateWordKana(string kj, string k, string newK)
        {
            var wordUpdate = await DB.GetWord(kj, k).ConfigureAwait(false);
            if (wordUpdate != null)
            {
                wordUpdate.K = newK;
                await DB.UpdateAsync(wordUpdate).ConfigureAwait(false);
            }
            else
            {
                wordUpdate = await DB.GetWord(kj, k.Without(".")).ConfigureAwait(false);
                if (wordUpdate != null)
                {
                    wordUpdate.K = newK;
                    await DB.UpdateAsync(wordUpdate).ConfigureAwait(false);
                }
            }
        }
        /// <summary>
        /// Sets J on every W row matching KJ and K exactly; no row is added when none match.
        /// </summary>
        private static async Task AddJToWord(string kj, string k, string j)
        {
            await DB.ExecuteAsync($"Update W set J = '{EscapeSql(j)}' where KJ = '{EscapeSql(kj)}' AND K = '{EscapeSql(k)}'").ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a progress row and a word row for a new lesson word, then refreshes the group's
        /// detail title. When no cord data exists for the kanji part of kj, empty cords and rels
        /// are stored.
        /// </summary>
        private static async Task AddWordToLesson(CordLoader cordLoader, int idForLessonOrder, int lessonOrderOneFirst, bool firstSingleKj, int groupPk, string eng, string kj, string k, string subType)
        {
            var data = cordLoader.CordDataForWord(kj.StringWithoutKanas());
            string cords = data == null ? "" : data.Cords;
            string rels = data == null ? "" : data.Rels;
            // Unid is kj and k with dots removed, joined by a bar: kj "書きます", k "か.きます" gives
            // "書きます|かきます".
            string unid = $"{kj}|{k.Replace(".", "")}";
            // The order is passed as lessonOrderOneFirst - 1, so 1 becomes 0.
            await DB.AddNewProg(unid, lessonOrderOneFirst - 1, false).ConfigureAwait(false);
            // The new Prog is read back by unid because AddW needs its id; AddNewProg must
            // therefore run first.
            var progTemp = await DB.GetProg(unid).ConfigureAwait(false);
            // The empty string fills the parameter between eng and subType.
            await DB.AddW(idForLessonOrder, groupPk, progTemp.id, kj, k, eng, "", subType, firstSingleKj, cords, rels).ConfigureAwait(false);
            await GetGroupDetailTitleFromWords(groupPk).ConfigureAwait(false);
        }

        /// <summary>
        /// Rebuilds a group's detail title from its words in list order, showing KJ, or K when KJ
        /// is empty, separated by ", ".
        /// </summary>
        private static async Task GetGroupDetailTitleFromWords(int groupPk)
        {
            var group = await DB.GetGroupWithPk(groupPk).ConfigureAwait(false);
            var wordList = await DB.GetWords(groupPk).ConfigureAwait(false);
            const int maxDetailTitleLength = 25;
            var returnString = "";
            string comma = "";
            wordList.ForEach(o =>
            {
                string word = string.IsNullOrEmpty(o.KJ) ? o.K : o.KJ;
                // Only the current title length plus the word length is tested, so the separator
                // is not counted: with "abcd, efgh" (10) and a 15-character word, 25 is not under
                // 25 and the word is skipped, yet a later shorter word can still be added.
                if (returnString.Length + word.Length < maxDetailTitleLength)
                {
                    returnString = returnString + comma + word;
                    comma = ", ";
                }
            });
            await DB.SetGroupDetailTitle(groupPk, returnString).ConfigureAwait(false);
        }
        /// <summary>
        /// Writes a blank line, the kj, and the CORDS and RELS of the first single-kj word for it
        /// to App.Output; a null field prints as an empty line.
        /// </summary>
        private static async Task PrintDataForKj(string kj)
        {
            var singleKj = await DB.GetFirstSingleKjWithKj(kj).ConfigureAwait(false);
            App.Output("");
            App.Output($"{kj}:");
            App.Output($"{singleKj.CORDS ?? ""}");
            App.Output($"{singleKj.RELS ?? ""}");
        }

        /// <summary>
        /// Caps long review intervals left by j3. For each direction with level above 0 whose next
        /// review is more than two days after its pass date, next review becomes now plus 0 to 4
        /// days and the pass date two days before that. Only changed progs are saved, in one
        /// UpdateAllAsync call.
        /// </summary>
        public static async Task FixJ3PreviousLongReviewMultiplier()
        {
            Random rand = new Random();
            if (DB.Settings.InstalledVersion == "j3")
            {
                List<Prog> progsToUpdate = new List<Prog>();
                List<Prog> progs = await DB.GetProgs().ConfigureAwait(false);
                for (int i=0;i<progs.Count;i++)
                {
                    bool changed = false;
                    // One offset per prog, drawn before any checks, so both directions of a prog
                    // share it; Next(5) returns 0 through 4.
                    int randDayToAdd = rand.Next(5);
                    Prog prog = progs[i];
                    if (prog.ETOK_LEVEL > 0)
                    {
                        TimeSpan interval = prog.ETOK_NEXTR - prog.ETOK_PASS;
                        if (interval.TotalDays > 2)
                        {
                            // The interval is reset so the pass date is exactly 2 days (172800
                            // seconds) before the new next review. Example: pass 10 days before
                            // next review and offset 3 give next review now+3 days and pass now+1
                            // day.
                            interval = TimeSpan.FromDays(2);
                            prog.ETOK_NEXTR = DateTime.Now.AddDays(randDayToAdd);
                            prog.ETOK_PASS = DateTime.Now.AddDays(randDayToAdd).AddSeconds(interval.TotalSeconds * -1);
                            prog.ETOK_DIRTY = 1;
                            changed = true;
                        }
                    }
                    if (prog.KTOE_LEVEL > 0)
                    {
                        TimeSpan interval = prog.KTOE_NEXTR - prog.KTOE_PASS;
                        if (interval.TotalDays > 2)
                        {
                            interval = TimeSpan.FromDays(2);
                            prog.KTOE_NEXTR = DateTime.Now.AddDays(randDayToAdd);
                            prog.KTOE_PASS = DateTime.Now.AddDays(randDayToAdd).AddSeconds(interval.TotalSeconds * -1);
                            prog.KTOE_DIRTY = 1;
                            changed = true;
                        }
                    }
                    if (changed)
                    {
                        progsToUpdate.Add(prog);
                    }
                }
                await DB.UpdateAllAsync(progsToUpdate).ConfigureAwait(false);
            }
        }
        /// <summary>
        /// Where a group still has any unlearned word, clears the progress of that group's learned
        /// words too. Only progs whose CLOUDUNID equals KJ and K joined with no separator are
        /// examined; an E-to-K pass date before 1990 marks a word unlearned.
        /// </summary>
        public static async Task FixUnlearnedWordsInReview(SETTINGS settings)
        {
            if (DB.Settings.InstalledVersion == "j3")
            {
                List<G> groups = await DB.GetAllGroups().ConfigureAwait(false);
                for (int i = 0; i < groups.Count; i++)
                {
                    G group = groups[i];
                    List<Prog> learned = new List<Prog>();
                    bool anyHaventBeenLearned = false;
                    var wordsForGroup = await DB.GetWords(group.pk).ConfigureAwait(false);
                    for (int j = 0; j < wordsForGroup.Count; j++)
                    {
                        W word = wordsForGroup[j];
                        var prog = await DB.GetProg(word).ConfigureAwait(false);
                        if (prog.CLOUDUNID == word.KJ + word.K)
                        {
                            if (prog.ETOK_PASS < new DateTime(1990, 1, 1))
                            {
                                anyHaventBeenLearned = true;
                            }
                            else
                            {
                                learned.Add(prog);
                            }
                        }
                    }
                    if (anyHaventBeenLearned)
                    {
                        // List.ForEach takes a synchronous delegate, so each save and server
                        // removal is waited on with GetResult before the next prog.
                        learned.ForEach(o =>
                        {
                            o.ETOK_DIRTY = 0;
                            o.ETOK_LEVEL = 0;
                            // new DateTime(1, 1, 1) is DateTime.MinValue, which sits below the
                            // 1990 cut-off, so a reset prog counts as unlearned on a later run.
                            o.ETOK_NEXTR = new DateTime(1, 1, 1);
                            o.ETOK_PASS = new DateTime(1, 1, 1);
                            o.KTOE_DIRTY = 0;
                            o.KTOE_LEVEL = 0;
                            o.KTOE_NEXTR = new DateTime(1, 1, 1);
                            o.KTOE_PASS = new DateTime(1, 1, 1);
                            DB.AddOrUpdateAsync(o).GetAwaiter().GetResult();
                            // Server removal only happens when a cloud id is set and is not "NA";
                            // otherwise the reset stays local.
                            if (settings.iCloudUnid != null && settings.iCloudUnid != "NA")
                            {
                                ServerHelper.RemoveProg(o.CLOUDUNID).GetAwaiter().GetResult();
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// If a single-kj word exists for kj with kana removed, its KJ becomes the match key;
        /// otherwise kj is used as given. Rels are derived from cords with RelativeMaker.Make and
        /// both are written to every W row with that KJ.
        /// </summary>
        private static async Task MigrateKjCord(string kj, string cords)
        {
            string useKJ = kj;
            var found = await DB.GetFirstSingleKjWithKj(kj.StringWithoutKanas());
            if (found != null)
            {
                useKJ = found.KJ;
            }
            string rels = RelativeMaker.Make(cords);
            await DB.ExecuteAsync($"Update W set CORDS = '{EscapeSql(cords)}', RELS = '{EscapeSql(rels)}' where KJ = '{EscapeSql(useKJ)}'").ConfigureAwait(false);
        }

        /// <summary>
        /// Writes rels to every W row whose KJ matches; cords are left as they are.
        /// </summary>
        private static async Task MigrateKjRelatives(string kj, string rels)
        {
            await DB.ExecuteAsync($"Update W set RELS = '{EscapeSql(rels)}' where KJ = '{EscapeSql(kj)}'").ConfigureAwait(false);
        }

        /// <summary>
        /// The steps run in a fixed order inside one try: settings columns, then progress dates,
        /// then the K-to-E copy, then the dirty flags. Any exception goes to App.Output and is
        /// swallowed, so later steps are skipped and the caller is not told.
        /// </summary>
        private static async Task MigrateToJ5Async()
        {
            try
            {
                await DB.AddColumnToTable("SETTINGS", "ADMINMODE", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "AUDIOSPEED", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "BASICSLOADED", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "KJADSHOWN", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "KJDBVERSION", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "MAINFONT", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "MIGRATIONNUM", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "MYMIGRATIONNUM", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "RATEMESHOWN", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "WRITEOPTIONSHOWN", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "WRITING", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "ServerUserID", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "iCloudUnid", Enumerations.SqliteColumnType.TEXT, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "ServerSyncVersion", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "InstalledVersion", Enumerations.SqliteColumnType.TEXT, "").ConfigureAwait(false);
                // id defaults to 1 and VIBRATEONWRONG below also defaults to 1; every other new
                // column gets an empty default.
                await DB.AddColumnToTable("SETTINGS", "id", Enumerations.SqliteColumnType.INTEGER, "1").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "SRSFREQ", Enumerations.SqliteColumnType.FLOAT, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "APPLEPENCILMODE", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "REVIEWORDERMODE", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "LASTDATAUPDATEID", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "LVLDESCSHOWNCOUNT1", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "LVLDESCSHOWNCOUNT2", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "LVLDESCSHOWNCOUNT3", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "LVLDESCSHOWNCOUNT4", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "LVLDESCSHOWNCOUNT5", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "LVLDESCSHOWNCOUNT6", Enumerations.SqliteColumnType.INTEGER, "").ConfigureAwait(false);
                await DB.AddColumnToTable("SETTINGS", "VIBRATEONWRONG", Enumerations.SqliteColumnType.INTEGER, "1").ConfigureAwait(false);

                // Every progress date column goes through SetNegDateTimesToNull before any of them
                // reaches ConvertEpochDatesToTicks.
                await DB.SetNegDateTimesToNull("PROG", "ETOK_PASS").ConfigureAwait(false);
                await DB.SetNegDateTimesToNull("PROG", "KTOE_PASS").ConfigureAwait(false);
                await DB.SetNegDateTimesToNull("PROG", "KJTOKE_PASS").ConfigureAwait(false);
                await DB.SetNegDateTimesToNull("PROG", "GRAM_PASS").ConfigureAwait(false);
                await DB.SetNegDateTimesToNull("PROG", "ETOK_NEXTR").ConfigureAwait(false);
                await DB.SetNegDateTimesToNull("PROG", "KTOE_NEXTR").ConfigureAwait(false);
                await DB.SetNegDateTimesToNull("PROG", "KJTOKE_NEXTR").ConfigureAwait(false);
                await DB.SetNegDateTimesToNull("PROG", "GRAM_NEXTR").ConfigureAwait(false);
                await DB.SetNegDateTimesToNull("PROG", "LASTMODIFIED").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "ETOK_PASS").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "KTOE_PASS").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "KJTOKE_PASS").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "GRAM_PASS").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "ETOK_NEXTR").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "KTOE_NEXTR").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "KJTOKE_NEXTR").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "GRAM_NEXTR").ConfigureAwait(false);
                await DB.ConvertEpochDatesToTicks("PROG", "LASTMODIFIED").ConfigureAwait(false);
                // Copies level, cram, pass and next review from E-to-K onto K-to-E, so both
                // directions start from the same progress.
                await DB.CopyETOKProgToKTOE("PROG", "ETOK_CRAM", "KTOE_CRAM").ConfigureAwait(false);
                await DB.CopyETOKProgToKTOE("PROG", "ETOK_LEVEL", "KTOE_LEVEL").ConfigureAwait(false);
                await DB.CopyETOKProgToKTOE("PROG", "ETOK_PASS", "KTOE_PASS").ConfigureAwait(false);
                await DB.CopyETOKProgToKTOE("PROG", "ETOK_NEXTR", "KTOE_NEXTR").ConfigureAwait(false);
                // The dirty columns are added before the learned progs are read, because those
                // rows are saved back with the flags set.
                await DB.AddColumnToTable("PROG", "ETOK_DIRTY", Enumerations.SqliteColumnType.INTEGER, "0").ConfigureAwait(false);
                await DB.AddColumnToTable("PROG", "KTOE_DIRTY", Enumerations.SqliteColumnType.INTEGER, "0").ConfigureAwait(false);
                List<LearnedProg> progsToSetDirty = await DB.GetLearnedProgs().ConfigureAwait(false);
                App.Output("--------------------------------------------------");
                App.Output("--------------------------------------------------");
                App.Output($"{progsToSetDirty.Count} learn progresses being set dirty");
                App.Output("--------------------------------------------------");
                App.Output("--------------------------------------------------");
                // A direction is flagged dirty only when its level is above 0; each prog is saved
                // whether or not a flag was set.
                await progsToSetDirty.ForEachAsync(async o =>
                {
                    if (o.ETOK_LEVEL > 0)
                    {
                        o.ETOK_DIRTY = 1;
                    }
                    if (o.KTOE_LEVEL > 0)
                    {
                        o.KTOE_DIRTY = 1;
                    }
                    await DB.AddOrUpdateAsync(o).ConfigureAwait(false);
                }).ConfigureAwait(false);
            }
            catch (Exception e)
            {
                App.Output(e);
            }
        }

        /// <summary>
        /// Tables whose name has no underscore are treated as j3 tables and each has its Z prefixes
        /// removed.
        /// </summary>
        private static async Task MigrateFromJ3Async()
        {
            var tableList = await DB.GetTableListAsync().ConfigureAwait(false);
            var oldTableList = tableList.Where(o => !o.Name.Contains("_")).ToList();
            await oldTableList.ForEachAsync(async o =>
            {
                await RemoveZsFromTableAsync(o.Name).ConfigureAwait(false);
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// The Z_ test must come before the plain Z test, because "Z_PK" also starts with Z and
        /// would otherwise become "_PK" instead of "PK". Column renames use the old table name, so
        /// the table is renamed only after all of them.
        /// </summary>
        private static async Task RemoveZsFromTableAsync(string tableName)
        {
            var columnInfos = await DB.GetTableColumnsAsync(tableName).ConfigureAwait(false);
            await columnInfos.ForEachAsync(async o =>
            {
                if (o.Name.StartsWith("Z_", StringComparison.InvariantCulture))
                {
                    await RemoveZ_FromColumnNameAsync(tableName, o.Name).ConfigureAwait(false);
                }
                else if (o.Name.StartsWith("Z", StringComparison.InvariantCulture))
                {
                    await RemoveZFromColumnNameAsync(tableName, o.Name).ConfigureAwait(false);
                }
            }).ConfigureAwait(false);
            await RemoveZFromTableNameAsync(tableName).ConfigureAwait(false);
        }

        /// <summary>
        /// Drops the first character unconditionally: "ZW" becomes "W".
        /// </summary>
        private static async Task RemoveZFromTableNameAsync(string zTableName)
        {
            await DB.RenameTableAsync(zTableName, zTableName[1..]).ConfigureAwait(false);
        }

        /// <summary>
        /// Drops one leading character: "ZKJ" becomes "KJ".
        /// </summary>
        private static async Task RemoveZFromColumnNameAsync(string zTableName, string zColumnName)
        {
            await DB.RenameColumnInTableAsync(zTableName, zColumnName, zColumnName[1..]).ConfigureAwait(false);
        }

        /// <summary>
        /// Drops two leading characters: "Z_PK" becomes "PK".
        /// </summary>
        private static async Task RemoveZ_FromColumnNameAsync(string zTableName, string zColumnName)
        {
            await DB.RenameColumnInTableAsync(zTableName, zColumnName, zColumnName[2..]).ConfigureAwait(false);
        }
    }
}
