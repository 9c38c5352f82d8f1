using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using J5.Model;
using J5.Server;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using WebModels;
using Xunit;

namespace J5.Tests
{
    public class ServerTests : IClassFixture<ServerTests.StandIn>
    {
        // ServerHelper reads J5_SERVER_URI once, so the whole test assembly points it at 127.0.0.1 before any test runs.
        [ModuleInitializer]
        internal static void PointServerHelperAtThisMachine()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Environment.SetEnvironmentVariable("J5_SERVER_URI", $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
            listener.Stop();
        }

        public class StandIn : IDisposable
        {
            readonly string folder = Directory.CreateTempSubdirectory("j5server").FullName;
            readonly WebApplication server;

            public StandIn()
            {
                server = J5Server.Build(new[] { "--urls", Environment.GetEnvironmentVariable("J5_SERVER_URI"), "--J5_SERVER_DATA", folder });
                server.StartAsync().GetAwaiter().GetResult();
            }

            public JArray Stored(string table)
            {
                var file = Path.Combine(folder, table + ".json");
                return File.Exists(file) ? JArray.Parse(File.ReadAllText(file)) : new JArray();
            }

            public void Dispose() => server.StopAsync().GetAwaiter().GetResult();
        }

        readonly StandIn standIn;

        public ServerTests(StandIn standIn) => this.standIn = standIn;

        // A fresh iOS install whose iCloud account is the given one: the bundled database in a new folder, then the App.
        static async Task<int> Install(string account)
        {
            var folder = Directory.CreateTempSubdirectory("j5install").FullName;
            var file = Path.Combine(folder, "j5.sqlite");
            DB.CreateBundledDatabase(file);
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", account);
            new App(AppId.Male, file, new Headless.AudioPlayer(), new Headless.Vibration(), new Headless.UniqueID(), new Headless.MaxFontSize(), new Headless.ReviewRequest(), null, null, new Headless.BundlePathHelper(folder));
            Environment.SetEnvironmentVariable("J5_USER_ACCOUNT", null);
            await Until(() => Task.FromResult(DB.Settings.ServerUserID > 0));
            return DB.Settings.ServerUserID;
        }

        static async Task Until(Func<Task<bool>> done)
        {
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
        public async Task ProgressMadeInALessonIsPushed()
        {
            var id = await Install("icloud-" + Guid.NewGuid());
            var word = (await DB.GetAllWords()).First();
            await ProgressModel.SetProgressForW(word, true, true);
            var prog = await DB.GetProg(word);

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
