/*
 * Checks that a j3 install copied into a fresh personal folder is renamed to j5.sqlite with its
 * side files, keeps its stored level, and that the example app then opens on the level list.
 */
using System;
using System.IO;
using Foundation;
using SQLite;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    [Collection("App")]
    public class IosHeadTests
    {
        [Fact]
        public void J3InstallIsRenamedWithWalAndShmKeepingProgressAndOpensOnTheLevelList()
        {
            var personal = NewPersonalFolder(out var home);
            var old = Path.Combine(Path.GetTempPath(), "j3-" + Guid.NewGuid().ToString("N") + ".sqlite");
            DB.CreateBundledDatabase(old);
            using (var j3 = new SQLiteConnection(old))
            {
                j3.ExecuteScalar<string>("PRAGMA journal_mode=WAL");
                j3.Execute("UPDATE PROG SET ETOK_LEVEL = 3 WHERE id = 1");
                // The files are copied while the connection is still open, so the level write made
                // in WAL mode may exist only in the -wal file. It survives only if all three files
                // move together.
                foreach (var suffix in new[] { "", "-wal", "-shm" })
                    File.Copy(old + suffix, Path.Combine(personal, "j3.sqlite" + suffix));
            }

            Assert.Contains("== LevelSelectPage ==", RunExample(home, "quit\n"));

            Assert.False(File.Exists(Path.Combine(personal, "j3.sqlite")));
            Assert.Equal(Path.Combine(personal, "j5.sqlite"), DB.Connection.DatabasePath);
            Assert.Equal(3, DB.GetProg(1).GetAwaiter().GetResult().ETOK_LEVEL);
        }
    }
}
