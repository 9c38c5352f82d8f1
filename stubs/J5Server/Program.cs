// Stand-in for the J5 web server: the endpoints ServerHelper calls, on 127.0.0.1, storing what it is sent in JSON files under J5_SERVER_DATA.
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

J5Server.Build(args).Run();

public static class J5Server
{
    public static WebApplication Build(string[] args)
    {
        var builder = WebApplication.CreateSlimBuilder(args);
        builder.WebHost.UseUrls(builder.Configuration["urls"] ?? "http://127.0.0.1:5055");
        builder.Logging.SetMinimumLevel(LogLevel.Warning);
        var app = builder.Build();
        var store = new Store(app.Configuration["J5_SERVER_DATA"] ?? Path.Combine(AppContext.BaseDirectory, "data"));

        app.MapPost("/user", (JsonObject user) => store.Answer(() =>
            store.UserFor((int)user["AppId"], (string)user["iCloudUnid"], (string)user["GoogleAccnt"], user)));
        app.MapGet("/user/getUserIdWithGoogleAccountOrAdd", (int appId, string googleAccnt) => store.Answer(() =>
            store.UserFor(appId, "", googleAccnt, new JsonObject { ["AppId"] = appId, ["iCloudUnid"] = "", ["GoogleAccnt"] = googleAccnt, ["UpdateNum"] = 0, ["InstallDate"] = DateTime.Now, ["LastUpdate"] = DateTime.Now })["id"]));
        app.MapGet("/user/serverUpdateVersion", (uint userId) => store.Answer(() => store.User(userId)?["UpdateNum"] ?? 0));
        app.MapGet("/user/resetData", (int appID, uint userID) => store.Answer(() => store.RemoveProgs(userID, appID, null)));

        app.MapPost("/progress", (JsonObject data) => store.Answer(() => store.AddProgs((uint)data["UserID"], data["Progresses"].AsArray())));
        app.MapGet("/progress/updatedProgs", (uint userId, int appId, uint syncVersion) => store.Answer(() =>
            store.Rows("progress").Where(o => (uint)o["UserId"] == userId && (int)o["appID"] == appId && (uint)o["UpdateVersion"] > syncVersion).ToList()));
        app.MapGet("/progress/removeProg", (uint userId, int appId, string unid) => store.Answer(() => store.RemoveProgs(userId, appId, unid)));

        app.MapPost("/comments", (JsonObject comment) => store.Answer(() => store.Add("comments", comment)));
        app.MapPost("/log", (JsonObject log) => store.Answer(() => store.Add("log", log)));
        app.MapPost("/drawPassRate", (JsonObject drawPassRate) => store.Answer(() => store.Add("drawPassRate", drawPassRate)));

        app.MapPost("/vocab", (JsonObject vocab) => store.Answer(() => store.AddOrReplace("vocab", vocab)));
        app.MapGet("/vocab/all", () => store.Answer(() => store.Rows("vocab").ToList()));
        app.MapGet("/vocab/allForLevel", (int level) => store.Answer(() => store.Rows("vocab").Where(o => (int?)o["JlptLevel"] == level).ToList()));
        app.MapGet("/vocab/getNextWithoutJisho", () => store.Answer(() => store.Rows("vocab").FirstOrDefault(o => ((int?)o["JishoID"] ?? 0) == 0)));
        app.MapGet("/lesson/getAllForAppAndLevel", (string app, int level) => store.Answer(() =>
            store.Rows("lesson").Where(o => (string)o["App"] == app && (int)o["LevelIndex"] == level).ToList()));
        app.MapGet("/jisho/getAllJisho", () => store.Answer(() => store.Rows("jisho").ToList()));
        app.MapGet("/jisho/getWithId", (uint id) => store.Answer(() => store.Rows("jisho").FirstOrDefault(o => (uint)o["id"] == id)));
        app.MapGet("/jisho/getAllWithKana", (string kana) => store.Answer(() =>
            store.Rows("jisho").Where(o => ((string)o["k"] ?? "").Contains(kana)).ToList()));
        return app;
    }
}

// One JSON file per table ("users.json", "progress.json", "comments.json", "log.json", "drawPassRate.json",
// "vocab.json", "lesson.json", "jisho.json"), read when first used and written after each change.
class Store
{
    readonly string folder;
    readonly Dictionary<string, JsonArray> tables = new Dictionary<string, JsonArray>();
    readonly JsonSerializerOptions options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

    public Store(string folder)
    {
        this.folder = folder;
        Directory.CreateDirectory(folder);
    }

    public IResult Answer(Func<object> work)
    {
        lock (tables)
        {
            return Results.Text(JsonSerializer.Serialize(work(), options), "application/json");
        }
    }

    JsonArray Table(string name)
    {
        if (!tables.TryGetValue(name, out var table))
        {
            var file = Path.Combine(folder, name + ".json");
            tables[name] = table = File.Exists(file) ? JsonNode.Parse(File.ReadAllText(file)).AsArray() : new JsonArray();
        }
        return table;
    }

    void Save(string name)
    {
        var file = Path.Combine(folder, name + ".json");
        File.WriteAllText(file + ".new", Table(name).ToJsonString(options));
        File.Move(file + ".new", file, true);
    }

    public IEnumerable<JsonObject> Rows(string name) => Table(name).Select(o => o.AsObject());

    public JsonObject User(uint id) => Rows("users").FirstOrDefault(o => (uint)o["id"] == id);

    // A new row gets the next id; ids start at 2 because the app only syncs users with an id above 1.
    public bool Add(string name, JsonObject row)
    {
        row["id"] = Rows(name).Select(o => (uint)o["id"]).DefaultIfEmpty(1u).Max() + 1;
        Table(name).Add(row);
        Save(name);
        return true;
    }

    public bool AddOrReplace(string name, JsonObject row)
    {
        var old = Rows(name).FirstOrDefault(o => (uint)o["id"] == (uint)row["id"]);
        if (old == null)
        {
            return Add(name, row);
        }
        Table(name)[Table(name).IndexOf(old)] = row;
        Save(name);
        return true;
    }

    // iCloud unid or Google account "" and "NA" mean none: such a user is always a new one.
    public JsonObject UserFor(int appId, string iCloudUnid, string googleAccnt, JsonObject newUser)
    {
        bool Known(string sent, JsonNode stored) => !string.IsNullOrEmpty(sent) && sent != "NA" && sent == (string)stored;
        var user = Rows("users").FirstOrDefault(o => (int)o["AppId"] == appId && (Known(iCloudUnid, o["iCloudUnid"]) || Known(googleAccnt, o["GoogleAccnt"])));
        if (user == null)
        {
            Add("users", user = newUser);
        }
        return user;
    }

    // Each push is the user's next update version; the rows sent replace the stored rows with the same unid.
    public uint AddProgs(uint userId, JsonArray progresses)
    {
        var user = User(userId);
        if (user == null)
        {
            return 0;
        }
        var version = (uint)user["UpdateNum"] + 1;
        user["UpdateNum"] = version;
        user["LastUpdate"] = DateTime.Now;
        Save("users");
        foreach (var sent in progresses.Select(o => o.DeepClone().AsObject()))
        {
            sent["UserId"] = userId;
            sent["UpdateVersion"] = version;
            Table("progress").Remove(Rows("progress").FirstOrDefault(o => (uint)o["UserId"] == userId && (int)o["appID"] == (int)sent["appID"] && (string)o["ProgUnid"] == (string)sent["ProgUnid"]));
            Add("progress", sent);
        }
        return version;
    }

    public bool RemoveProgs(uint userId, int appId, string unid)
    {
        var rows = Rows("progress").Where(o => (uint)o["UserId"] == userId && (int)o["appID"] == appId && (unid == null || (string)o["ProgUnid"] == unid)).ToList();
        rows.ForEach(o => Table("progress").Remove(o));
        Save("progress");
        return rows.Any();
    }
}
