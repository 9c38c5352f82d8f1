using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Headless;
using J5.InjectedInterfaces;
using J5.iOS.CustomRenderers;
using J5.iOS.InjectionClasses;
using J5.Model.Loader;
using J5.ViewModels;
using J5.Views;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using SQLite;
using Xamarin.Forms;
using Xamarin.Forms.Platform.iOS;
using Xunit;

namespace J5.Tests
{
    // What the tests share: the app on a copy of the bundled course with the iOS head's devices, its UI thread and its element tree.
    internal static class TestApp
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

        // Runs a head's example (iOS.Example or Android.Example) on the app's folder with the typed input: returns what it printed.
        internal static string RunExample(string folder, string input, string example = "iOS.Example")
        {
            // Console input, output and HOME are process-wide, so the finally block restores them
            // even when the example throws.
            var (stdin, stdout, home) = (Console.In, Console.Out, Environment.GetEnvironmentVariable("HOME"));
            var output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(input));
                Console.SetOut(output);
                // The entry point is found by assembly name and gets the folder as its only
                // argument.
                Assembly.Load(example).EntryPoint.Invoke(null, new object[] { new[] { folder } });
            }
            finally
            {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
                Environment.SetEnvironmentVariable("HOME", home);
            }
            return output.ToString();
        }

        // A new home folder of the iOS app: returns its Personal folder.
        internal static string NewPersonalFolder(out string home)
        {
            home = Directory.CreateTempSubdirectory("j5home").FullName;
            return Directory.CreateDirectory(Path.Combine(home, "Documents")).FullName;
        }

        // A new folder holding the bundled course: returns its database file.
        internal static string BundledCourseCopy(string folderPrefix)
        {
            // Every call makes a new temporary folder, so two copies never share a file.
            var file = Path.Combine(Directory.CreateTempSubdirectory(folderPrefix).FullName, "j5.sqlite");
            DB.CreateBundledDatabase(file);
            return file;
        }

        // Adds 回 with the loader's stroke data to lesson 3 (group 31), not yet learned.
        internal static void AddKaiWithItsStrokes(string file)
        {
            var kai = new CordLoader().CordDataForWord("回");
            using (var db = new SQLiteConnection(file))
            {
                // PROG 9001 ties the word to the progress row below, and G 31 puts it in lesson 3.
                // CLOUDUNID joins kanji and reading with "|".
                db.Execute("INSERT INTO W (PK, ID, G, PROG, KJ, K, J, ENG, TYPE, FIRSTSINGLEKJ, CORDS, RELS) VALUES (9001, 9, 31, 9001, '回', 'かい', '回[かい]', 'times', 'counter', 1, ?, ?)", kai.Cords, kai.Rels);
                db.Execute("INSERT INTO PROG (id, CLOUDUNID, ETOK_LEVEL, KTOE_LEVEL) VALUES (9001, '回|かい', 0, 0)");
            }
        }

        // The app on the database file with the iOS head's devices, shown by the iOS platform through the head's renderers.
        internal static App NewApp(string file, Vibration vibration = null)
        {
            // Only the vibration can be swapped, so tests can count vibrations. The other devices
            // are always the iOS head's.
            var app = new App(AppId.Male, file, new AudioPlayer(), vibration ?? new Vibration(), new UniqueIDHelper(), new MaxFontSize(), new ReviewRequest(), new InAppPurchase(), null, new BundlePathHelper());
            new IosPlatform(app);
            return app;
        }

        // The iOS platform launched with the app, as the head's AppDelegate hands it on.
        class IosPlatform : FormsApplicationDelegate
        {
            internal IosPlatform(App app)
            {
                // LoadApplication comes before FinishedLaunching, which shows the loaded app's
                // MainPage.
                LoadApplication(app);
                FinishedLaunching(UIKit.UIApplication.SharedApplication, null);
            }
        }

        // Runs the UI thread of a new app until idle: returns the navigation page it opened on.
        internal static NavigationPage Start(App app)
        {
            var navigation = (NavigationPage)app.MainPage;
            // Pages are pushed on the headless UI thread. Running it until idle lets the first
            // page appear.
            HeadlessDispatcher.RunUntilIdle();
            return navigation;
        }

        internal static Page Push(this NavigationPage navigation, Page page)
        {
            // The push is not awaited. Running the UI thread until idle completes it.
            navigation.PushAsync(page);
            HeadlessDispatcher.RunUntilIdle();
            return page;
        }

        // Pushes the lesson list of a level and waits until its view model is ready.
        internal static LessonSelectViewModel OpenLessons(this NavigationPage navigation, int level, int jlptLevel, Func<LessonSelectViewModel, bool> ready)
        {
            var page = navigation.Push(new LessonSelectPage(level, jlptLevel, System.Drawing.Color.Red));
            return Wait(() => page.BindingContext is LessonSelectViewModel vm && ready(vm) ? vm : null);
        }

        // The quiz on top once it shows a question of the given view type.
        internal static QuizViewModel Quiz<TQuestion>(this NavigationPage navigation) where TQuestion : View =>
            Wait(() => (navigation.CurrentPage as QuizPage)?.BindingContext is QuizViewModel vm && vm.QuestionContent is TQuestion ? vm : null);

        // Runs the UI thread until the condition gives a value (30 s at most).
        internal static T Wait<T>(Func<T> found) where T : class
        {
            var clock = Stopwatch.StartNew();
            // Conditions that need no value return "" as a non-null sign of success. After 30 s a
            // TimeoutException is thrown.
            while (clock.Elapsed < TimeSpan.FromSeconds(30))
            {
                HeadlessDispatcher.RunUntilIdle();
                var result = found();
                if (result != null)
                    return result;
                Thread.Sleep(50);
            }
            throw new TimeoutException();
        }

        /// <summary>
        /// Task.Run runs the work on the thread pool, so its awaits don't need the thread that
        /// GetResult blocks.
        /// </summary>
        internal static T Run<T>(Func<Task<T>> work) => Task.Run(work).GetAwaiter().GetResult();

        internal static IEnumerable<Element> Descendants(Element element)
        {
            // Only these container kinds are walked, and any other element is a leaf. ScrollView
            // is a Layout but not a Layout<View>, so it needs its own arm. A ListView yields only
            // realized cells.
            IEnumerable<Element> children = element switch
            {
                Layout<View> layout => layout.Children,
                ContentView view => new[] { view.Content },
                ScrollView scroll => new[] { scroll.Content },
                ContentPage page => new[] { page.Content },
                ListView list => list.RealizedCells.OfType<ViewCell>().Select(o => o.View),
                _ => Enumerable.Empty<Element>(),
            };
            // The walk is depth-first, each parent before its children. Null content is skipped.
            foreach (var child in children.Where(o => o != null))
            {
                yield return child;
                foreach (var descendant in Descendants(child))
                    yield return descendant;
            }
        }

        internal static void Tap(Button button)
        {
            button.SendClicked();
            HeadlessDispatcher.RunUntilIdle();
        }

        // Taps the one button under the element with the text.
        internal static void Tap(Element element, string text) => Tap(Descendants(element).OfType<Button>().Single(o => o.Text == text));

        // Taps the button with the text once it shows under the element.
        internal static void TapWhenVisible(Element element, string text) => Tap(Wait(() => Descendants(element).OfType<Button>().FirstOrDefault(o => o.Text == text && o.IsVisible)));

        // Touches the text on the screen once it shows there.
        internal static void TapOnScreen(Application app, string text)
        {
            var screen = new Screen(app);
            // A Screen command that fails answers with a leading "!". The tap is retried until it
            // succeeds.
            Wait(() => screen.Execute("tap " + text).StartsWith("!") ? null : screen);
        }

        // Draws the strokes ("x,y x,y; x,y ...") on the draw box once it shows.
        internal static void Draw(App app, string strokes)
        {
            var screen = new Screen(app);
            // The bare command only checks that the box is there. The strokes go in a second
            // command that must succeed.
            Wait(() => screen.Execute("draw DrawBox").StartsWith("!") ? null : screen);
            Assert.False(screen.Execute("draw DrawBox " + strokes).StartsWith("!"));
        }
    }

    // The iOS head's vibration, counted.
    public class Vibration : IVibration
    {
        readonly J5.iOS.InjectionClasses.Vibration vibration = new J5.iOS.InjectionClasses.Vibration();

        public int Count { get; private set; }

        public void Vibrate()
        {
            Count++;
            // Each vibration is counted and still passed on to the iOS head's vibration.
            vibration.Vibrate();
        }
    }

    // The J5 server stand-in on J5_SERVER_URI, its data in a folder of its own.
    public class ServerStandIn : IDisposable
    {
        readonly string folder = Directory.CreateTempSubdirectory("j5server").FullName;
        readonly WebApplication server;

        public ServerStandIn() : this(folder => { })
        {
        }

        // Starts the server once the data folder holds what the tests give it.
        protected ServerStandIn(Action<string> fillDataFolder)
        {
            // The folder is filled before Build, so the server starts on data that is already
            // there.
            fillDataFolder(folder);
            // The server listens on the URI the module initializer chose.
            server = J5Server.Build(new[] { "--urls", Environment.GetEnvironmentVariable("J5_SERVER_URI"), "--J5_SERVER_DATA", folder });
            server.StartAsync().GetAwaiter().GetResult();
        }

        // The rows the server stored in a table.
        public JArray Stored(string table)
        {
            var file = Path.Combine(folder, table + ".json");
            // A table the server never wrote reads as an empty array.
            return File.Exists(file) ? JArray.Parse(File.ReadAllText(file)) : new JArray();
        }

        public void Dispose() => server.StopAsync().GetAwaiter().GetResult();
    }
}
