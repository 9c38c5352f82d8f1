/*
 * Starts the iOS example twice on one home folder and reads its printed screen. Rows are lines
 * starting with "["; each tier-0 level, and each tier holding one level, shows its title. A larger
 * tier shows one "N levels" row. For example, three tier-0 levels plus tiers of 2 and 1 levels
 * give 3 + 1 + 1 = 5 rows. A progress value set to 7 must survive the second start.
 */
using System;
using System.IO;
using System.Linq;
using J5.Model.SQLEntities;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    [Collection("App")]
    public class StartTests
    {
        [Fact]
        public void StartOpensTheLevelListOfTheBundledCourseAndKeepsItsDatabase()
        {
            var home = Directory.CreateTempSubdirectory("j5home").FullName;
            var screen = RunExample(home, "quit\n");

            Assert.Contains("== LevelSelectPage ==", screen);
            var rows = screen.Split('\n').Where(l => l.TrimStart().StartsWith("[")).ToList();
            var tiers = DB.Connection.Table<L>().ToListAsync().Result.GroupBy(l => l.tier).ToList();
            foreach (var level in tiers.Where(t => t.Key == 0 || t.Count() == 1).SelectMany(t => t))
                Assert.Contains(rows, r => r.Contains(level.title));
            foreach (var tier in tiers.Where(t => t.Key != 0 && t.Count() > 1))
                Assert.Contains(rows, r => r.Contains($"{tier.Count()} levels"));
            Assert.Equal(tiers.Sum(t => t.Key == 0 ? t.Count() : 1), rows.Count);

            var prog = DB.GetProgs().Result.First();
            prog.ETOK_LEVEL = 7;
            DB.UpdateAsync(prog).Wait();
            RunExample(home, "quit\n");
            Assert.Equal(7, DB.GetProg(prog.id).Result.ETOK_LEVEL);
        }
    }
}
