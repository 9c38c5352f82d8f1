/*
 * Static data-access layer over one shared SQLite connection. Init opens the connection and loads
 * the settings row, and it must run before any other member; App's constructor does this, then
 * runs the migrations and sets loaded. Generic helpers run raw SQL for schema and data changes
 * such as adding or renaming columns and converting dates. The regions below give typed queries
 * for levels (L), groups (G), words (W), progress (PROG), kana, grammar, sentences and hints. Most
 * methods return the driver's task without awaiting it, so errors surface where the caller awaits.
 * Settings and the ordered word list are cached in static fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using J5.Enumerations;
using J5.EventArguments;
using J5.Helpers;
using J5.Model.SQLEntities;
using SQLite;

namespace J5
{
    public static partial class DB
    {
        /// <summary>
        /// Null until Init runs; every query below uses it.
        /// </summary>
        static SQLiteAsyncConnection db;
        /// <summary>
        /// Filled on the first GetAllWordsOnce call and cleared only by Init, so word changes made
        /// afterwards are not seen through it.
        /// </summary>
        static List<W> allWordsOnce;

        /// <summary>
        /// The first SETTINGS row, held in memory; changes reach the database only when saved with
        /// UpdateAsync. Null when the table does not exist yet.
        /// </summary>
        public static SETTINGS Settings { get; private set; }
        public static event EventHandler SettingsChanged;
        /// <summary>
        /// Set by App after both migrations finish; nothing in this class reads it.
        /// </summary>
        public static bool loaded;

        public static SQLiteAsyncConnection Connection => db;

        public static void Init(string dbPath)
        {
            db = new SQLiteAsyncConnection(dbPath);
            allWordsOnce = null;
            // Both queries block the calling thread. A missing SETTINGS table leaves Settings
            // null, and GetSettingsAsync loads it later.
            Settings = TableExistsAsync("SETTINGS").GetAwaiter().GetResult() ? db.Table<SETTINGS>().FirstOrDefaultAsync().GetAwaiter().GetResult() : null;
        }

        public static void CreateBundledDatabase(string path)
        {
            var assembly = typeof(DB).Assembly;
            // Takes the first embedded resource whose name ends with j5.sql; First throws if there
            // is none.
            using (var stream = assembly.GetManifestResourceStream(assembly.GetManifestResourceNames().First(o => o.EndsWith("j5.sql", StringComparison.Ordinal))))
            using (var reader = new StreamReader(stream))
            using (var connection = new SQLiteConnection(path))
            {
                // Statements are split on a semicolon followed by a newline and run in one
                // transaction, so an exception in any of them rolls back the whole script. A
                // semicolon followed by anything else stays inside its statement.
                connection.RunInTransaction(() =>
                {
                    foreach (var statement in reader.ReadToEnd().Split(";\n", StringSplitOptions.RemoveEmptyEntries))
                    {
                        if (!string.IsNullOrWhiteSpace(statement))
                            connection.Execute(statement);
                    }
                });
            }
        }

        public static void RaiseSettingsChangedEvent()
        {
            SettingsChanged?.Invoke(null, EventArgs.Empty);
        }

        public static Task RequestAndroidUniqueID()
        {
            // The method returns at once, before the id arrives. The handler later stores a
            // non-null id in Settings, saves it and raises SettingsChanged.
            App.UniqueID.ReceivedEvent += async (object sender, UniqueIDReceivedEventArgs e) =>
            {
                if (e.UniqueID == null)
                    return;
                Settings.USERID = e.UniqueID;
                await UpdateAsync(Settings).ConfigureAwait(false);
                RaiseSettingsChangedEvent();
            };
            App.UniqueID.Request();
            return Task.CompletedTask;
        }

        #region Generic

        public static Task<int> ExecuteAsync(string sql)
        {
            return db.ExecuteAsync(sql);
        }

        public static Task<int> UpdateAsync(object entity)
        {
            return db.UpdateAsync(entity);
        }

        public static Task<int> UpdateAllAsync(IEnumerable entities)
        {
            return db.UpdateAllAsync(entities);
        }

        public static async Task AddOrUpdateAsync(object entity)
        {
            // UpdateAsync matches on the entity's primary key and returns the number of rows
            // changed. 0 means no row exists yet, so the entity is inserted.
            if (await db.UpdateAsync(entity).ConfigureAwait(false) == 0)
            {
                await db.InsertAsync(entity).ConfigureAwait(false);
            }
        }

        public static async Task<bool> TableExistsAsync(string table)
        {
            // Counts the matching rows in sqlite_master, passing the table name as a parameter.
            return await db.ExecuteScalarAsync<int>("SELECT count(*) FROM sqlite_master WHERE type = 'table' AND name = ?", table).ConfigureAwait(false) > 0;
        }

        public static Task<List<TableName>> GetTableListAsync()
        {
            return db.QueryAsync<TableName>("SELECT name FROM sqlite_master WHERE type = 'table'");
        }

        public static Task<List<ColumnInfo>> GetTableColumnsAsync(string table)
        {
            return db.QueryAsync<ColumnInfo>($"PRAGMA table_info({table})");
        }

        public static async Task AddColumnToTable(string table, string column, SqliteColumnType type, string dflt)
        {
            var columns = await GetTableColumnsAsync(table).ConfigureAwait(false);
            // Returns early when a column with that name already exists, compared ignoring case,
            // so the call can be repeated.
            if (columns.Any(o => string.Equals(o.Name, column, StringComparison.OrdinalIgnoreCase)))
                return;
            // An empty dflt adds no DEFAULT clause. Otherwise the text goes in as written, so "0"
            // gives DEFAULT 0 and a string default needs its own quotes.
            var defaultValue = string.IsNullOrEmpty(dflt) ? "" : $" DEFAULT {dflt}";
            await db.ExecuteAsync($"ALTER TABLE {table} ADD COLUMN {column} {type}{defaultValue}").ConfigureAwait(false);
        }

        public static Task RenameTableAsync(string oldName, string newName)
        {
            return db.ExecuteAsync($"ALTER TABLE {oldName} RENAME TO {newName}");
        }

        public static Task RenameColumnInTableAsync(string table, string oldColumn, string newColumn)
        {
            return db.ExecuteAsync($"ALTER TABLE {table} RENAME COLUMN {oldColumn} TO {newColumn}");
        }

        public static Task ConvertEpochDatesToTicks(string table, string column)
        {
            // Turns seconds counted from the reference date into DateTime ticks: 60 becomes the
            // reference date's ticks plus 600,000,000. NULLs are left as they are.
            var referenceDateTicks = new DateTime(2001, 1, 1).Ticks;
            return db.ExecuteAsync($"UPDATE {table} SET {column} = CAST({referenceDateTicks} + {column} * {TimeSpan.TicksPerSecond} AS INTEGER) WHERE {column} IS NOT NULL");
        }

        public static Task SetNegDateTimesToNull(string table, string column)
        {
            // Only values below zero are cleared; zero and NULL are untouched.
            return db.ExecuteAsync($"UPDATE {table} SET {column} = NULL WHERE {column} < 0");
        }

        public static Task CopyETOKProgToKTOE(string table, string fromColumn, string toColumn)
        {
            // Overwrites toColumn with fromColumn in every row, because there is no WHERE clause.
            return db.ExecuteAsync($"UPDATE {table} SET {toColumn} = {fromColumn}");
        }

        #endregion

        #region Settings

        /// <summary>
        /// Loads the settings row only when nothing is cached yet; a cached row is returned as is,
        /// even if the table has since changed.
        /// </summary>
        public static async Task<SETTINGS> GetSettingsAsync()
        {
            if (Settings == null)
            {
                Settings = await db.Table<SETTINGS>().FirstOrDefaultAsync().ConfigureAwait(false);
            }
            return Settings;
        }

        public static async Task SetMigrationNumber(int migrationNumber)
        {
            // Updates every row of SETTINGS, then mirrors the value into the cached Settings,
            // which must already be loaded.
            await db.ExecuteAsync("UPDATE SETTINGS SET MYMIGRATIONNUM = ?", migrationNumber).ConfigureAwait(false);
            Settings.MYMIGRATIONNUM = migrationNumber;
        }

        #endregion

        #region Levels

        public static Task AddL(int id, int sortOrder, int tier, string detailTitle, string iconChar, string fontType, string levelDetailTitle, string title)
        {
            return db.ExecuteAsync("INSERT INTO L (ID, SORTORDER, TIER, DETAILTITLE, ICONCHAR, FONTTYPE, LEVELDETAILTITLE, TITLE) VALUES (?, ?, ?, ?, ?, ?, ?, ?)",
                id, sortOrder, tier, detailTitle, iconChar, fontType, levelDetailTitle, title);
        }

        public static Task<L> GetLevelWithPk(int pk)
        {
            return db.Table<L>().Where(o => o.pk == pk).FirstOrDefaultAsync();
        }

        public static Task<L> GetLevelWithTierAndOrder(int tier, int sortOrder)
        {
            return db.Table<L>().Where(o => o.tier == tier && o.sortOrder == sortOrder).FirstOrDefaultAsync();
        }

        public static Task<List<L>> GetLevelsForTier(int tier)
        {
            return db.Table<L>().Where(o => o.tier == tier).OrderBy(o => o.sortOrder).ToListAsync();
        }

        public static Task SetLevelTitle(int pk, string title)
        {
            return db.ExecuteAsync("UPDATE L SET TITLE = ? WHERE PK = ?", title, pk);
        }

        public static Task SetPKForLevel(int oldPk, int newPk)
        {
            // Changes only the level's own PK; group rows that point at the old value are not
            // updated here.
            return db.ExecuteAsync("UPDATE L SET PK = ? WHERE PK = ?", newPk, oldPk);
        }

        public static Task DeleteAllLevels()
        {
            return db.ExecuteAsync("DELETE FROM L");
        }

        #endregion

        #region Groups

        public static Task AddG(int pk, int level, int sortOrder, string iconChar, string detailTitle)
        {
            // The same value is written to both PK and ID.
            return db.ExecuteAsync("INSERT INTO G (PK, ID, L, SORTORDER, ICONCHAR, DETAILTITLE) VALUES (?, ?, ?, ?, ?, ?)",
                pk, pk, level, sortOrder, iconChar, detailTitle);
        }

        public static Task<List<G>> GetAllGroups()
        {
            // Ordered by level pk, then by sort order within each level.
            return db.Table<G>().OrderBy(o => o.l).ThenBy(o => o.sortOrder).ToListAsync();
        }

        public static Task<List<G>> GetGroupsForLevelPk(int levelPk)
        {
            return db.Table<G>().Where(o => o.l == levelPk).OrderBy(o => o.sortOrder).ToListAsync();
        }

        public static Task<G> GetGroupWithPk(int pk)
        {
            return db.Table<G>().Where(o => o.pk == pk).FirstOrDefaultAsync();
        }

        public static Task<G> GetGroupWithId(int id)
        {
            return db.Table<G>().Where(o => o.id == id).FirstOrDefaultAsync();
        }

        public static Task SetGroupLevel(int pk, int level)
        {
            return db.ExecuteAsync("UPDATE G SET L = ? WHERE PK = ?", level, pk);
        }

        public static Task SetGroupDetailTitle(int pk, string detailTitle)
        {
            return db.ExecuteAsync("UPDATE G SET DETAILTITLE = ? WHERE PK = ?", detailTitle, pk);
        }

        /// <summary>
        /// Does the same as SetGroupDetailTitle.
        /// </summary>
        public static Task SetDetailTitleForG(int pk, string detailTitle)
        {
            return SetGroupDetailTitle(pk, detailTitle);
        }

        public static Task AddTypeToG(int pk, string gType)
        {
            return db.ExecuteAsync("UPDATE G SET GTYPE = ? WHERE PK = ?", gType, pk);
        }

        public static Task DeleteAllGroups()
        {
            return db.ExecuteAsync("DELETE FROM G");
        }

        #endregion

        #region Words

        public static Task AddW(int id, int groupPk, int progId, string kj, string k, string eng, string type, string subType, bool firstSingleKj, string cords, string rels)
        {
            // Values are written into the SQL text itself, with strings inside single quotes and
            // firstSingleKj as 1 or 0.
            return db.ExecuteAsync("INSERT INTO W (ID, G, PROG, KJ, K, ENG, TYPE, SUBTYPE, FIRSTSINGLEKJ, CORDS, RELS) " +
                $"VALUES ({id}, {groupPk}, {progId}, '{kj}', '{k}', '{eng}', '{type}', '{subType}', {(firstSingleKj ? 1 : 0)}, '{cords}', '{rels}')");
        }

        public static Task<List<W>> GetWords()
        {
            return db.Table<W>().ToListAsync();
        }

        public static Task<List<W>> GetWords(int groupPk)
        {
            return db.Table<W>().Where(o => o.G == groupPk).OrderBy(o => o.id).ToListAsync();
        }

        public static Task<List<W>> GetWords(string kj, string k)
        {
            return db.Table<W>().Where(o => o.KJ == kj && o.K == k).ToListAsync();
        }

        public static Task<List<W>> GetAllWords()
        {
            return GetWords();
        }

        public static Task<List<W>> GetAllWordsInOrder()
        {
            // Left joins keep words whose group or level is missing; their NULL sort keys come
            // first in SQLite's ascending order.
            return db.QueryAsync<W>("SELECT W.* FROM W LEFT JOIN G ON W.G = G.PK LEFT JOIN L ON G.L = L.PK ORDER BY L.TIER, L.SORTORDER, G.SORTORDER, W.ID");
        }

        public static async Task<List<W>> GetAllWordsOnce()
        {
            // Returns the same list instance on every call until Init clears it, so callers share
            // it and can alter it.
            if (allWordsOnce == null)
            {
                allWordsOnce = await GetAllWordsInOrder().ConfigureAwait(false);
            }
            return allWordsOnce;
        }

        public static Task<List<W>> GetAllWordsForJLPTLevel(int jlptLevel)
        {
            // JLPT level maps to tier as 6 minus the level, so level 5 reads tier 1 and level 1
            // reads tier 5.
            return db.QueryAsync<W>("SELECT W.* FROM W JOIN G ON W.G = G.PK JOIN L ON G.L = L.PK WHERE L.TIER = ? ORDER BY L.SORTORDER, G.SORTORDER, W.ID", 6 - jlptLevel);
        }

        public static Task<List<W>> GetLearnedWords(int max = -1)
        {
            // The default max of -1 means no row limit in SQLite. Only words with progress above 0
            // in either direction are returned, highest ETOK_PASS first.
            return db.QueryAsync<W>("SELECT W.* FROM W JOIN PROG ON W.PROG = PROG.id WHERE PROG.ETOK_LEVEL > 0 OR PROG.KTOE_LEVEL > 0 ORDER BY PROG.ETOK_PASS DESC LIMIT ?", max);
        }

        public static Task<List<W>> GetAuxWords()
        {
            return db.Table<W>().Where(o => o.TYPE == "aux").ToListAsync();
        }

        public static Task<List<W>> GetWordsWithKj(string kj)
        {
            return db.Table<W>().Where(o => o.KJ == kj).ToListAsync();
        }

        public static Task<List<W>> GetWordsWithUnlockGroupId(int groupId)
        {
            return db.QueryAsync<W>("SELECT W.* FROM W JOIN G ON W.G = G.PK WHERE G.ID = ? ORDER BY W.ID", groupId);
        }

        public static async Task<List<W>> GetWordsForSent(S sent)
        {
            var words = new List<W>();
            // ws holds pipe-separated word PKs, such as "12|40", fetched in that order with
            // missing ones skipped. A null ws gives an empty list; a non-numeric piece throws from
            // int.Parse.
            foreach (var pk in (sent.ws ?? "").Split('|', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse))
            {
                var w = await db.Table<W>().Where(o => o.PK == pk).FirstOrDefaultAsync().ConfigureAwait(false);
                if (w != null)
                    words.Add(w);
            }
            return words;
        }

        public static Task<W> GetWord(int progId)
        {
            return db.Table<W>().Where(o => o.PROG == progId).FirstOrDefaultAsync();
        }

        public static Task<W> GetWord(string kj, string k)
        {
            return db.Table<W>().Where(o => o.KJ == kj && o.K == k).FirstOrDefaultAsync();
        }

        public static Task<W> GetWord(Prog prog, List<Prog> allProgs, List<W> allWords)
        {
            // Searches the given allWords list in memory instead of querying the database.
            return Task.FromResult(allWords.FirstOrDefault(o => o.PROG == prog.id));
        }

        public static Task<W> GetWordWithJ(string j)
        {
            return db.Table<W>().Where(o => o.J == j).FirstOrDefaultAsync();
        }

        public static Task<W> GetWordWithJThatHasConjEnding(string j)
        {
            // Requires a non-empty ENDING as well as a matching J.
            return db.Table<W>().Where(o => o.J == j && o.ENDING != null && o.ENDING != "").FirstOrDefaultAsync();
        }

        public static Task<List<W>> GetWordWithKanaOnly(string k)
        {
            // Matches words with no kanji whose kana equals k once periods are removed, so a
            // stored "ab.c" matches "abc".
            return db.QueryAsync<W>("SELECT * FROM W WHERE (KJ IS NULL OR KJ = '') AND REPLACE(K, '.', '') = ?", k);
        }

        public static Task<List<W>> GetWordWithKanjiWithoutPeriods(string kj)
        {
            // Returns GetWordsWithKj's result unchanged.
            return GetWordsWithKj(kj);
        }

        public static async Task<W> GetFirstSingleKjWithKj(string kj)
        {
            // Loads every FIRSTSINGLEKJ row and compares in memory, because the match uses KJ with
            // its kana stripped.
            var firstSingleKjs = await db.Table<W>().Where(o => o.FIRSTSINGLEKJ == 1).ToListAsync().ConfigureAwait(false);
            return firstSingleKjs.FirstOrDefault(o => KanaHelper.StringWithoutKanas(o.KJ) == kj);
        }

        public static Task<W> GetWordWithKjData(string kj)
        {
            return GetFirstSingleKjWithKj(kj);
        }

        public static Task DeleteWord(int pk)
        {
            return db.ExecuteAsync("DELETE FROM W WHERE PK = ?", pk);
        }

        public static Task DeleteAllWords()
        {
            return db.ExecuteAsync("DELETE FROM W");
        }

        #endregion

        #region Progress

        public static Task AddNewProg(string unid, int order, bool syncedWithCloud)
        {
            // The new ID is the table's largest ID plus one, or 1 when PROG is empty; both levels
            // and both dirty flags start at 0.
            return db.ExecuteAsync("INSERT INTO PROG (ID, CLOUDUNID, ORDR, SYNCEDWITHCLOUD, ETOK_LEVEL, KTOE_LEVEL, ETOK_DIRTY, KTOE_DIRTY) VALUES ((SELECT IFNULL(MAX(ID), 0) + 1 FROM PROG), ?, ?, ?, 0, 0, 0, 0)",
                unid, order, syncedWithCloud ? 1 : 0);
        }

        public static Task<Prog> GetProg(int id)
        {
            return db.Table<Prog>().Where(o => o.id == id).FirstOrDefaultAsync();
        }

        public static Task<Prog> GetProg(string unid)
        {
            return db.Table<Prog>().Where(o => o.CLOUDUNID == unid).FirstOrDefaultAsync();
        }

        public static Task<Prog> GetProg(W w)
        {
            return GetProg(w.PROG);
        }

        public static async Task<Prog> GetProgWithoutBarInUnid(string unid)
        {
            // Compares against the stored unid with every '|' removed, so input written without
            // bars still matches.
            return (await db.QueryAsync<Prog>("SELECT * FROM PROG WHERE REPLACE(CLOUDUNID, '|', '') = ?", unid).ConfigureAwait(false)).FirstOrDefault();
        }

        public static Task<List<Prog>> GetProgs()
        {
            return db.Table<Prog>().ToListAsync();
        }

        public static Task<List<Prog>> GetAllProgs()
        {
            return GetProgs();
        }

        public static Task<List<Prog>> GetProgsWithUnid(string unid)
        {
            return db.Table<Prog>().Where(o => o.CLOUDUNID == unid).ToListAsync();
        }

        public static Task<List<Prog>> GetDirtyProgs()
        {
            return db.Table<Prog>().Where(o => o.ETOK_DIRTY == 1 || o.KTOE_DIRTY == 1).ToListAsync();
        }

        public static Task<List<LearnedProg>> GetLearnedProgs()
        {
            return db.Table<LearnedProg>().Where(o => o.ETOK_LEVEL > 0 || o.KTOE_LEVEL > 0).ToListAsync();
        }

        public static Task<List<Prog>> GetKanaProgs()
        {
            return db.QueryAsync<Prog>("SELECT PROG.* FROM PROG JOIN K ON K.PROG = PROG.id");
        }

        public static Task<List<Prog>> GetPastDueProgs(DateTime from, DateTime to)
        {
            // The bounds may come in either order and are swapped if needed. Both ends are
            // exclusive, and a row matches when either direction's next review falls between them.
            var start = from < to ? from : to;
            var end = from < to ? to : from;
            return db.Table<Prog>().Where(o => (o.ETOK_NEXTR > start && o.ETOK_NEXTR < end) || (o.KTOE_NEXTR > start && o.KTOE_NEXTR < end)).ToListAsync();
        }

        public static async Task AddAMinuteToAllPastDueProgs()
        {
            // Each direction is updated separately. A due time after the minimum date and before
            // now is moved to one minute from now; values at or before the minimum date stay as
            // they are.
            var minDate = new DateTime(2000, 1, 1);
            var now = DateTime.Now;
            var aMinuteFromNow = now.AddMinutes(1);
            await db.ExecuteAsync("UPDATE PROG SET ETOK_NEXTR = ? WHERE ETOK_NEXTR > ? AND ETOK_NEXTR < ?", aMinuteFromNow, minDate, now).ConfigureAwait(false);
            await db.ExecuteAsync("UPDATE PROG SET KTOE_NEXTR = ? WHERE KTOE_NEXTR > ? AND KTOE_NEXTR < ?", aMinuteFromNow, minDate, now).ConfigureAwait(false);
        }

        public static Task UpdateGramProgUnid(Prog prog, string unid)
        {
            // The unid is set on the passed object before saving, so the caller's instance changes
            // even if the update fails.
            prog.CLOUDUNID = unid;
            return db.UpdateAsync(prog);
        }

        public static Task DeleteAllProg()
        {
            return db.ExecuteAsync("DELETE FROM PROG");
        }

        #endregion

        #region Kana, grammar, sentences, hints

        public static Task<List<K>> GetKanas()
        {
            return db.Table<K>().OrderBy(o => o.PK).ToListAsync();
        }

        public static Task<List<K>> GetKanas(int groupPk)
        {
            return db.Table<K>().Where(o => o.G == groupPk).OrderBy(o => o.PK).ToListAsync();
        }

        public static Task<K> GetKana(string j)
        {
            return db.Table<K>().Where(o => o.J == j).FirstOrDefaultAsync();
        }

        public static Task<Gr> GetGrammar(int pk)
        {
            return db.Table<Gr>().Where(o => o.pk == pk).FirstOrDefaultAsync();
        }

        public static Task<Gr> GetGrammarByG(int groupPk)
        {
            return db.Table<Gr>().Where(o => o.g == groupPk).FirstOrDefaultAsync();
        }

        public static Task<Gr> GetGrammarWithProgId(int progId)
        {
            return db.Table<Gr>().Where(o => o.prog == progId).FirstOrDefaultAsync();
        }

        public static Task<S> GetSent(int pk)
        {
            return db.Table<S>().Where(o => o.pk == pk).FirstOrDefaultAsync();
        }

        public static Task<List<S>> GetAllSents()
        {
            return db.Table<S>().ToListAsync();
        }

        public static Task<List<S>> GetSentsForGram(int grPk)
        {
            // Sentences are joined through THREES, whose NINES column holds the sentence PK, and
            // filtered by THREEGR.
            return db.QueryAsync<S>("SELECT S.* FROM S JOIN THREES ON THREES.NINES = S.PK WHERE THREES.THREEGR = ?", grPk);
        }

        public static Task<List<ThreeS>> GetThreeSs(int grPk)
        {
            return db.Table<ThreeS>().Where(o => o.ThreeGR == grPk).ToListAsync();
        }

        public static Task AddHint(int id, int sortOrder, int level, int lesson, string title, string data)
        {
            return db.ExecuteAsync("INSERT INTO HINT (ID, SORTORDER, LEVEL, LESSON, TITLE, DATA) VALUES (?, ?, ?, ?, ?, ?)",
                id, sortOrder, level, lesson, title, data);
        }

        public static Task<Hint> GetHint(int id)
        {
            return db.Table<Hint>().Where(o => o.id == id).FirstOrDefaultAsync();
        }

        public static Task<List<Hint>> GetAllHints()
        {
            return db.Table<Hint>().OrderBy(o => o.SortOrder).ToListAsync();
        }

        #endregion
    }
}
