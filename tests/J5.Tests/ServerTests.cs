using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using J5.Model;
using J5.Server;
using WebModels;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    public class ServerTests : IClassFixture<ServerStandIn>
    {
        readonly ServerStandIn standIn;

        public ServerTests(ServerStandIn standIn) => this.standIn = standIn;

        // A fresh iOS install whose iCloud account is the given one: the bundled database in a new folder, then the App.
        static async Task<int> Install(string account)
        {
            var file = BundledCourseCopy("j5install");
            // The account is set only while NewApp runs, so apps made later don't pick it up.
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", account);
            NewApp(file);
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", null);
            // ServerUserID stays 0 until the server has registered the install.
            await Until(() => Task.FromResult(DB.Settings.ServerUserID > 0));
            return DB.Settings.ServerUserID;
        }

        static async Task Until(Func<Task<bool>> done)
        {
            // At most 300 polls 100 ms apart, about 30 s; on timeout it just returns and the
            // following assertions fail.
            for (var i = 0; i < 300 && !await done(); i++)
            {
                await Task.Delay(100);
            }
        }

        [Fact]
        public async Task ANewInstallGetsAServerUserId()
        {
            var account = "icloud-" + Guid.NewGuid();
            var id = await Install(account);

            var user = standIn.Stored("users").Single(o => (string)o["iCloudUnid"] == account);
            Assert.Equal(id, (int)user["id"]);
        }

        [Fact]
        public async Task AnInstallWithoutAnICloudAccountStaysAGenericUser()
        {
            NewApp(BundledCourseCopy("j5install"));
            await Until(() => Task.FromResult(DB.Settings.iCloudUnid == "NA"));
            await Task.Delay(1000);

            Assert.Equal(0, DB.Settings.ServerUserID);
            Assert.DoesNotContain(standIn.Stored("users"), o => (string)o["iCloudUnid"] == "NA");
        }

        [Fact]
        public async Task ProgressMadeInALessonIsPushed()
        {
            var id = await Install("icloud-" + Guid.NewGuid());
            var word = (await DB.GetAllWords()).First();
            await ProgressModel.SetProgressForW(word, true, true);
            var prog = await DB.GetProg(word);

            // Each poll starts a sync, then checks whether the word's ETOK_DIRTY flag is back to
            // 0.
            await Until(async () => { ServerProgressHelper.SyncFireAndForget(); return (await DB.GetProg(word)).ETOK_DIRTY == 0; });

            var pushed = standIn.Stored("progress").Single(o => (int)o["UserId"] == id && (string)o["ProgUnid"] == prog.CLOUDUNID);
            Assert.Equal(prog.ETOK_LEVEL, (int)pushed["EToKLevel"]);
            Assert.Equal((uint)pushed["UpdateVersion"], DB.Settings.ServerSyncVersion);
        }

        [Fact]
        public async Task AnotherInstallOfTheUserPullsItsProgress()
        {
            var id = await Install("icloud-" + Guid.NewGuid());
            var unid = (await DB.GetProg((await DB.GetAllWords()).First())).CLOUDUNID;
            var passed = DateTime.Now.AddMinutes(-5);
            // Sends a row for this user and word as another install would; its level 4 is what the
            // last assertions expect.
            var version = await ServerHelper.SendDirtyProgs(new List<Progress> { new Progress((uint)id, App.AppIdNum, unid, 0, 4, passed, passed.AddDays(1), 0, default, default) });

            await Until(async () => { ServerProgressHelper.SyncFireAndForget(); return DB.Settings.ServerSyncVersion == version; });

            Assert.Equal(4, (await DB.GetProg(unid)).ETOK_LEVEL);
            Assert.Equal(version, DB.Settings.ServerSyncVersion);
        }

        [Fact]
        public async Task ACommentReachesTheServerWithTheUserId()
        {
            var id = await Install("icloud-" + Guid.NewGuid());
            var message = "comment " + Guid.NewGuid();

            await ServerHelper.SendCommentAsync("learner@example.com", message);

            var comment = standIn.Stored("comments").Single(o => (string)o["msg"] == message);
            Assert.Equal($"learner@example.com ({id})", (string)comment["addr"]);
        }
    }
}
