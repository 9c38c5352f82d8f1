/*
 * Builds old databases from SQL scripts in the Data folder beside this source, starts the example
 * app on them and checks the migrated levels, lessons, words and progress. Start runs the app,
 * then polls a JSON dump of the L, G, W and Prog tables. It returns when two dumps in a row match
 * and the lowest migration number in SETTINGS is 1048. Each test starts twice and requires the
 * second dump to equal the first, so the steps that have run change nothing more.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using J5.Model.SQLEntities;
using Newtonsoft.Json;
using SQLite;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    [Collection("App")]
    public class MigrationTests
    {
        /// <summary>
        /// CallerFilePath puts the calling source file's path in here, so the Data folder is found
        /// next to the test source.
        /// </summary>
        static string DataFile(string name, [CallerFilePath] string here = "") => Path.Combine(Path.GetDirectoryName(here), "Data", name);

        static string MakeDatabase(string personal, string file, string sql)
        {
            var path = Path.Combine(personal, file);
            using (var db = new SQLiteConnection(path))
            {
                // Statements are split on a semicolon followed by a newline and run one at a time;
                // blank pieces are skipped.
                foreach (var statement in File.ReadAllText(DataFile(sql)).Split(";\n", StringSplitOptions.RemoveEmptyEntries).Where(o => !string.IsNullOrWhiteSpace(o)))
                    db.Execute(statement);
            }
            return path;
        }

        // The iOS head renames j3.sqlite, then App's start migrates; its steps finish in the background.
        static string Start(string home)
        {
            App.LoadMode = null;
            RunExample(home, "quit\n");
            string last = null;
            // Up to 240 polls half a second apart, about two minutes in all. The dump must stop
            // changing between two polls and the migration number must be reached.
            for (var i = 0; i < 240; i++)
            {
                Thread.Sleep(500);
                var dump = Dump();
                if (dump == last && DB.Connection.ExecuteScalarAsync<int>("SELECT MIN(MYMIGRATIONNUM) FROM SETTINGS").Result == 1048)
                    return dump;
                last = dump;
            }
            throw new TimeoutException("the migration did not finish");
        }

        static string Dump()
        {
            var db = DB.Connection;
            // Serialising the tables lets two runs be compared as a single string.
            return JsonConvert.SerializeObject(new object[] { db.Table<L>().ToListAsync().Result, db.Table<G>().ToListAsync().Result,
                db.Table<W>().ToListAsync().Result, db.Table<Prog>().ToListAsync().Result });
        }

        /// <summary>
        /// Single throws unless exactly one word has this kanji.
        /// </summary>
        static W Word(string kj) => DB.GetWordsWithKj(kj).Result.Single();

        [Fact]
        public void AJ3DatabaseBecomesAJ5DatabaseKeepingItsProgressAndASecondStartChangesNothing()
        {
            var personal = NewPersonalFolder(out var home);
            MakeDatabase(personal, "j3.sqlite", "j3.sql");

            var first = Start(home);

            // The j3 file is gone, and the single settings row records j3 as the installed
            // version.
            Assert.False(File.Exists(Path.Combine(personal, "j3.sqlite")));
            var settings = DB.Connection.Table<SETTINGS>().ToListAsync().Result;
            Assert.Equal(("j3", 1048), (Assert.Single(settings).InstalledVersion, settings[0].MYMIGRATIONNUM));
            Assert.Equal((1, 1, 1), (settings[0].id, settings[0].PURCH1, settings[0].VOICEGENDER));
            Assert.Equal(new[] { "Level 1" }, DB.GetLevelsForTier(1).Result.Select(o => o.title));
            Assert.Equal(new[] { "一, 二, 日本人", "今月, 学生, 何本, 上げる" }, DB.GetGroupsForLevelPk(3).Result.Select(o => o.detailTitle));
            Assert.Equal(new[] { "今月", "学生", "何本", "上げる" }, DB.GetWords(31).Result.Select(o => o.KJ));
            Assert.Equal(("Japanese person", "日本人「にほんじん」", "N5/00062"), (Word("日本人").ENG, Word("日本人").J, Word("日本人").AudioFile));
            Assert.Equal(("なん.ほん", "何<なん>本[ほん]"), (Word("何本").K, Word("何本").J));
            Assert.Equal("今[こん]月[げつ]", Word("今月").J);

            var reference = new DateTime(2001, 1, 1);
            var month = DB.GetProg(Word("今月")).Result;
            Assert.Equal((2, 2, 1, 1), (month.ETOK_LEVEL, month.KTOE_LEVEL, month.ETOK_DIRTY, month.KTOE_DIRTY));
            // Progress times are counted in seconds from the reference, and both directions get
            // the same pass and due times.
            Assert.Equal(reference.AddSeconds(573480000), month.ETOK_PASS);
            Assert.Equal(reference.AddSeconds(573566400), month.ETOK_NEXTR);
            Assert.Equal((month.ETOK_PASS, month.ETOK_NEXTR), (month.KTOE_PASS, month.KTOE_NEXTR));
            var two = DB.GetProg(Word("二")).Result;
            // A word without progress keeps level 0 and DateTime.MinValue times.
            Assert.Equal((0, 0, DateTime.MinValue, DateTime.MinValue), (two.ETOK_LEVEL, two.KTOE_LEVEL, two.ETOK_PASS, two.KTOE_NEXTR));

            // A second start gives the same dump and unchanged settings.
            Assert.Equal(first, Start(home));
            Assert.Equal(JsonConvert.SerializeObject(settings), JsonConvert.SerializeObject(DB.Connection.Table<SETTINGS>().ToListAsync().Result));
            // The migrated app still works: after tapping 一 and OK, the list shows the 今 row with
            // lesson 2's words.
            Assert.Contains("[1] 今 | Lesson 2 | 今月, 学生, 何本, 上げる", RunExample(home, "tap 一\ntap OK\nquit\n"));
        }

        // The device has an iCloud account: the first start stores it while the steps run.
        [Fact]
        public void AJ5DatabaseAtAnOldMigrationNumberGetsTheStepsItLacksOnce()
        {
            var personal = NewPersonalFolder(out var home);
            var file = MakeDatabase(personal, "j5.sqlite", "j5_1023.sql");
            Prog month;
            // Progress row 2 is read before the start so that it can be compared afterwards.
            using (var db = new SQLiteConnection(file))
                month = db.Get<Prog>(2);

            var account = "icloud-" + Guid.NewGuid();
            // J5_USER_ACCOUNT is set only around the first start, and the migrated settings must
            // hold it as iCloudUnid.
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", account);
            var first = Start(home);
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", null);

            // Each checked word must show the J, audio, English and subtype values that the
            // lacking steps set.
            Assert.Equal(("一[いち]", "N5/00001"), (Word("一").J, Word("一").AudioFile));
            Assert.Equal(("今[こん]月[げつ]", "N5/00032"), (Word("今月").J, Word("今月").AudioFile));
            Assert.Equal(("上<あ>げる", "N5/00077", "to raise", "Transitive Verb"), (Word("上げる").J, Word("上げる").AudioFile, Word("上げる").ENG, Word("上げる").SUBTYPE));
            Assert.Equal(("らつ", "pungent; spicy"), (Word("辣").K, Word("辣").ENG));
            Assert.Equal("かめ", Word("亀").K);
            Assert.Equal("子<こ>", Word("子").J);
            Assert.Equal("文[ぶん]学[がく]", Word("文学").J);
            var settings = DB.Connection.Table<SETTINGS>().ToListAsync().Result.Single();
            Assert.Equal((1048, 0, 1, account), (settings.MYMIGRATIONNUM, settings.ADMINMODE, DB.Connection.ExecuteScalarAsync<int>("SELECT VIBRATEONWRONG FROM SETTINGS").Result, settings.iCloudUnid));
            // Progress row 2 must serialise the same as before the steps ran.
            Assert.Equal(JsonConvert.SerializeObject(month), JsonConvert.SerializeObject(DB.GetProg(2).Result));

            Assert.Equal(first, Start(home));
        }
    }
}
