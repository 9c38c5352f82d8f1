/*
 * Wraps the app's HTTP calls to one server as static async methods. Each public method builds
 * either a query string or a request model and passes it to one of three private helpers; each
 * helper opens a new HttpClient on ServerURI and uses Newtonsoft.Json. Most user and progress
 * calls read DB.Settings.ServerUserID and App.AppIdNum, so settings must be loaded before those
 * calls. On Android the helpers return at once without touching the network. Exceptions are logged
 * through App.Output and become a default value or a 503 response, so callers never see a throw
 * and must treat null, false or zero as a possible failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using WebModels;
using Xamarin.Essentials;

namespace J5.Server
{
    public static class ServerHelper
    {
        /// <summary>
        /// When true, AppId reports 99 whatever App.AppId is, so every request that sends AppId is
        /// tagged with that value.
        /// </summary>
        public static bool UseTestAppId { get; set; }

        /// <summary>
        /// Read once when the type is first used. The environment variable overrides the built-in
        /// fallback, and changing it later has no effect until the process restarts.
        /// </summary>
        private static readonly string ServerURI = Environment.GetEnvironmentVariable("J5_SERVER_URI") ?? "http://203.0.113.10:5000";

        public static async Task LogAsync(int num)
        {
            // Uses the non-generic PostAsync, whose response is discarded, so a failed log is
            // silent.
            var log = new Log(AppId, num, DeviceSummary(), DeviceInfo.VersionString);
            await PostAsync("/log", log).ConfigureAwait(false);
        }

        public static async Task SendCommentAsync(string email, string message)
        {
            // Without settings the email is sent unchanged. With settings, "name" becomes "name
            // (42)" when ServerUserID is 42.
            if (DB.Settings != null)
            {
                var id = DB.Settings.ServerUserID;
                email += $" ({id})";
            }

            var comments = new Comments(AppId, email, message);
            await PostAsync("/comments", comments).ConfigureAwait(false);
        }

        public static async Task SendDrawResult(string kj, int wrong)
        {
            // Only kj and wrong come from the caller; the other two constructor arguments are
            // always zero.
            var drawResult = new DrawPassRate(kj, 0, wrong, 0);
            await PostAsync("/drawPassRate", drawResult).ConfigureAwait(false);
        }

        public static async Task ResetData()
        {
            // The boolean result is fetched but ignored. DB.Settings must be non-null here,
            // because ServerUserID is read without a check.
            await GetAsync<bool>($"/user/resetData?appID={App.AppIdNum}&userID={DB.Settings.ServerUserID}", true).ConfigureAwait(false);
        }

        public static async Task<User> AddNoniCloudiOSUser()
        {
            // The three user-creation methods post the same model to "/user" and differ only in
            // the second and third constructor arguments.
            var user = new User(AppId, "NA", "");
            return await PostAsync<User>($"/user", user).ConfigureAwait(false);
        }

        public static async Task<User> AddOrGetICloudUser(string iCloudUNID)
        {
            var user = new User(AppId, iCloudUNID, "");
            return await PostAsync<User>($"/user", user).ConfigureAwait(false);
        }

        public static async Task<User> AddAnonymousAndroidUser()
        {
            var user = new User(AppId, "", "NA");
            return await PostAsync<User>($"/user", user).ConfigureAwait(false);
        }

        public static async Task<uint> GetServerUpdateVersion()
        {
            return await GetAsync<uint>($"/user/serverUpdateVersion?userId={DB.Settings.ServerUserID}&appId={App.AppIdNum}").ConfigureAwait(false);
        }

        public static async Task<bool> SetUpdateVersionToOneForTest()
        {
            return await GetAsync<bool>($"/user/setUpdateVersionToOneForTest?userId={DB.Settings.ServerUserID}").ConfigureAwait(false);
        }

        public static async Task<uint> GetUserIdWithGoogleAccountOrAdd(string googleAccnt)
        {
            return await GetAsync<uint>($"/user/getUserIdWithGoogleAccountOrAdd?appId={App.AppIdNum}&googleAccnt={googleAccnt}").ConfigureAwait(false);
        }

        public static async Task<bool> SetFakeiCloudUNID()
        {
            return await GetAsync<bool>($"/user/setFakeiCloudUNID?userId={DB.Settings.ServerUserID}").ConfigureAwait(false);
        }

        public static async Task<bool> ResetTestProgsAsync()
        {
            return await GetAsync<bool>($"/progress/resetTestProgs?userId={DB.Settings.ServerUserID}&appId={App.AppIdNum}").ConfigureAwait(false);
        }

        public static async Task<List<Progress>> GetUpdatedProgresses(uint syncVersion)
        {
            return await GetAsync<List<Progress>>($"/progress/updatedProgs?userId={DB.Settings.ServerUserID}&appId={App.AppIdNum}&syncVersion={syncVersion}").ConfigureAwait(false);
        }

        public static async Task<bool> RemoveProg(string unid)
        {
            return await GetAsync<bool>($"/progress/removeProg?userId={DB.Settings.ServerUserID}&appId={App.AppIdNum}&unid={unid}").ConfigureAwait(false);
        }

        public static async Task<List<Progress>> GetAllProgresses()
        {
            return await GetAsync<List<Progress>>($"/progress/getAll?userId={DB.Settings.ServerUserID}&appId={App.AppIdNum}").ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when the list is null, which is what GetAsync yields on any failure, and
        /// also when it is empty. Otherwise it returns the first element.
        /// </summary>
        public static async Task<Progress> GetProgress(string unid)
        {
            var progresses = await GetProgresses(unid).ConfigureAwait(false);
            return progresses?.FirstOrDefault();
        }

        public static async Task<List<Progress>> GetProgresses(string unid)
        {
            return await GetAsync<List<Progress>>($"/progress?userId={DB.Settings.ServerUserID}&appId={App.AppIdNum}&unid={unid}").ConfigureAwait(false);
        }

        public static async Task<uint> SendDirtyProgs(List<Progress> dirtyProgresses)
        {
            // Wraps the dirty records with the current server user id. The uint the server returns
            // is passed back as is, and it is 0 on Android or on failure.
            var dirtyProgUpdateData = new DirtyProgUpdateData(DB.Settings.ServerUserID, dirtyProgresses);
            return await PostAsync<uint>("/progress", dirtyProgUpdateData).ConfigureAwait(false);
        }

        public static async Task<bool> AddOrUpdateVocab(Vocab vocab)
        {
            return await PostAsync<bool>("/vocab", vocab).ConfigureAwait(false);
        }

        public static async Task<List<Vocab>> GetAll()
        {
            return await GetAsync<List<Vocab>>("/vocab/all", true).ConfigureAwait(false);
        }

        public static async Task<List<Vocab>> GetAllEnteredToday()
        {
            return await GetAsync<List<Vocab>>("/vocab/allEnteredToday", true).ConfigureAwait(false);
        }

        public static async Task<List<Vocab>> GetPast100Entered()
        {
            return await GetAsync<List<Vocab>>("/vocab/past100Entered", true).ConfigureAwait(false);
        }

        public static async Task<Vocab> GetNextWithoutJisho()
        {
            return await GetAsync<Vocab>("/vocab/getNextWithoutJisho", true).ConfigureAwait(false);
        }

        public static async Task<List<Vocab>> GetAllForLevel(int level)
        {
            return await GetAsync<List<Vocab>>($"/vocab/allForLevel?level={level}", true).ConfigureAwait(false);
        }

        public static async Task<bool> AddLessons(List<Lesson> lessons)
        {
            return await PostAsync<bool>($"/lesson", lessons).ConfigureAwait(false);
        }

        public static async Task<List<Lesson>> GetAllForAppAndLevel(string app, int level)
        {
            return await GetAsync<List<Lesson>>($"/lesson/getAllForAppAndLevel?app={app}&level={level}", true).ConfigureAwait(false);
        }

        public static async Task<bool> DeleteAllForAppAndLevel(string app, int level)
        {
            return await GetAsync<bool>($"/lesson/deleteAllForAppAndLevel?app={app}&level={level}", true).ConfigureAwait(false);
        }

        public static async Task<List<Jisho>> GetAllJisho()
        {
            return await GetAsync<List<Jisho>>("/jisho/getAllJisho", true).ConfigureAwait(false);
        }

        public static async Task<Jisho> GetJishoWithId(int id)
        {
            return await GetAsync<Jisho>($"/jisho/getWithId?id={id}", true).ConfigureAwait(false);
        }

        public static async Task<List<Jisho>> GetAllWithKana(string kana)
        {
            return await GetAsync<List<Jisho>>("/jisho/getAllWithKana?kana=" + kana, true).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the raw response instead of a parsed body. On Android, and on any exception, it
        /// returns a synthetic 503 without a body, so callers can check the status only.
        /// </summary>
        static async Task<HttpResponseMessage> PostAsync(string address, object objectToAdd)
        {
            if (App.IsAndroid)
            {
                return new HttpResponseMessage(System.Net.HttpStatusCode.ServiceUnavailable);
            }

            try
            {
                using (var client = new HttpClient
                {
                    BaseAddress = new Uri(ServerURI)
                })
                {
                    string json = Serialize(objectToAdd);
                    using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
                    {
                        // The response is returned after the client and content are disposed by
                        // the using blocks.
                        var result = await client.PostAsync(address, content).ConfigureAwait(false);
                        return result;
                    }
                }
            }
            catch (Exception ex)
            {
                App.Output(ex);
                return new HttpResponseMessage(System.Net.HttpStatusCode.ServiceUnavailable);
            }
        }

        /// <summary>
        /// Posts the object as UTF-8 JSON and parses the response body as T. The status code is not
        /// checked, so any body the server returns is parsed. An empty body, Android, or any
        /// exception (network or JSON) yields default(T).
        /// </summary>
        static async Task<T> PostAsync<T>(string address, object objectToAdd)
        {
            if (App.IsAndroid)
            {
                //Timeout hurts the app as it tries to start.
                return default(T);
            }

            // Logs the endpoint and then the request JSON before sending, for tracing.
            App.Output(address);
            string result = "";
            try
            {
                using (var client = new HttpClient
                {
                    BaseAddress = new Uri(ServerURI)
                })
                {
                    string json = Serialize(objectToAdd);
                    App.Output(json);
                    using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
                    {
                        var response = await client.PostAsync(address, content).ConfigureAwait(false);
                        result = await response.Content.ReadAsStringAsync().ConfigureAwait(false);

                        // An empty body returns default(T) without calling the deserializer.
                        if (string.IsNullOrEmpty(result))
                        {
                            return default(T);
                        }
                        return JsonConvert.DeserializeObject<T>(result);
                    }
                }
            }
            catch (Exception ex)
            {
                App.Output(ex);
                return default(T);
            }
        }

        /// <summary>
        /// Sends a GET to the relative address and parses the body as T. Android and every
        /// exception return default(T), so a false or 0 from the server looks the same as a
        /// failure.
        /// </summary>
        static async Task<T> GetAsync<T>(string address, bool forceProductionVersion = false)
        {
            if (App.IsAndroid)
            {
                return default(T);
            }

            try
            {
                using (var client = new HttpClient
                {
                    BaseAddress = new Uri(ServerURI)
                })
                {
                    // Unlike PostAsync<T>, the body goes straight to the deserializer with no
                    // empty-body check.
                    var response = await client.GetAsync(address).ConfigureAwait(false); ;
                    var result = await response.Content.ReadAsStringAsync().ConfigureAwait(false); ;
                    return JsonConvert.DeserializeObject<T>(result);
                }
            }
            catch (Exception ex)
            {
                App.Output(ex);
                return default(T);
            }
        }

        public static string DeviceSummary()
        {
            // On iOS only the model is reported; on other platforms it is manufacturer then model,
            // separated by one space.
            return DeviceInfo.Platform == DevicePlatform.iOS ? $"{DeviceInfo.Model}" : $"{DeviceInfo.Manufacturer} {DeviceInfo.Model}";
        }

        /// <summary>
        /// Maps the running app to the numeric id the server expects: the four known App.AppId
        /// values give 10 to 13, UseTestAppId overrides all of them with 99, and any other value
        /// gives 0.
        /// </summary>
        public static int AppId
        {
            get
            {
                if (UseTestAppId)
                {
                    return 99;
                }

                switch (App.AppId)
                {
                    case J5.AppId.KjIOS: return 10;
                    case J5.AppId.KjAnd: return 11;
                    case J5.AppId.JIOS: return 12;
                    case J5.AppId.JAnd: return 13;
                }

                return 0;
            }
        }


        /// <summary>
        /// Builds JSON-like text by hand with no escaping. For keys a=1 and b=2 in that order, the
        /// first pass gives `{ "a" : "1"`, prefix then becomes ",", the second pass appends `, "b"
        /// : "2"`, and the closing gives `{ "a" : "1", "b" : "2" }`.
        /// </summary>
        static string ArgumentString(Dictionary<string, string> args)
        {
            var returnValue = "{";
            var prefix = "";

            foreach (var key in args.Keys)
            {
                returnValue += prefix + ' ' + '"' + key + '"' + " : " + '"' + args[key] + '"';
                prefix = ",";
            }
            returnValue += " }";
            return returnValue;
        }

        static string Serialize(object objectToSerialize)
        {
            // Uses Json.NET default settings for every request body the helpers send.
            return JsonConvert.SerializeObject(objectToSerialize);
        }
    }

    class InsertObject
    {
        public uint InsertId { get; set; }
    }
}
