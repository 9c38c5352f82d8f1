/*
 * Holds the app's global state as static members. The constructor stores the platform services,
 * opens the database, runs both migrations synchronously and sets DB.loaded. It then starts the
 * server user lookup and the progress sync, registers font and colour resources, and picks the
 * start page. Because everything is static, services and properties stay null or default until the
 * constructor has run. LoadMode must be assigned beforehand because StartPage reads it.
 * Settings-backed flags such as AdminMode, PremiumContentPurchased and KanjiFont read DB.Settings
 * on every access, so they follow changes to the cached settings row.
 */
using System;
using System.Collections.Generic;
using J5.InjectedInterfaces;
using J5.Model;
using J5.Model.Loader;
using J5.Server;
using J5.Views;
using J5.Views.ForMe;
using Xamarin.Forms;

namespace J5
{
    public class App : Application
    {
        /// <summary>
        /// Null matches neither the debug nor the audio-only case, so StartPage falls through to
        /// the level select page.
        /// </summary>
        public static LoadMode? LoadMode { get; set; }

        public static AppId AppId { get; private set; }
        public static int AppIdNum => ServerHelper.AppId;
        public static DeviceType DeviceType { get; private set; }
        public static bool IsIOS => DeviceType == DeviceType.iOS;
        public static bool IsAndroid => DeviceType == DeviceType.And;
        public static bool IsTablet => Device.Idiom == TargetIdiom.Tablet;

        public static bool Debug => LoadMode == J5.LoadMode.j5Debug;
        public static bool AdminMode => DB.Settings.ADMINMODE == 1;
        public static bool OldData => DB.Settings.InstalledVersion == "j3";
        public static bool Native { get; set; }
        public static bool AutoRestorePurchases { get; set; }
        /// <summary>
        /// True when any one of the seven purchase flags equals 1; every other value, including 0,
        /// counts as not purchased.
        /// </summary>
        public static bool PremiumContentPurchased => DB.Settings.PURCH1 == 1 || DB.Settings.PURCH2 == 1 || DB.Settings.PURCH3 == 1 || DB.Settings.PURCH4 == 1
                                                   || DB.Settings.PURCH5 == 1 || DB.Settings.PURCH6 == 1 || DB.Settings.PURCH7 == 1;

        /// <summary>
        /// MAINFONT 0 selects the stylized kanji font; any other value selects the simple one.
        /// </summary>
        public static string KanjiFont => Fonts.FontName(DB.Settings.MAINFONT == 0 ? FontType.StylizedKanji : FontType.SimpleKanji);
        public static string KanaFont => Fonts.FontName(FontType.KanaFont);
        public static string EnglishFont => Fonts.FontName(FontType.EnglishFont);
        /// <summary>
        /// Raised only by RaiseFontChangedEvent, always with a null sender.
        /// </summary>
        public static event EventHandler FontChanged;

        public static double TopSafeArea { get; set; }
        public static double BottomSafeArea { get; set; }
        public static double ViewHeight { get; set; }
        public static double ViewWidth { get; set; }

        public static IAudioPlayer AudioPlayer { get; private set; }
        public static IVibration Vibration { get; private set; }
        public static IMaxFontSize MaxFontSize { get; private set; }
        public static IBundlePathHelper BundlePathHelper { get; private set; }
        public static IInAppPurchase InAppPurchase { get; private set; }
        internal static IUniqueID UniqueID { get; private set; }
        static IReviewRequest ReviewRequest { get; set; }

        public static List<string> LoaderIssues { get; } = new List<string>();
        public static List<string> LoaderIssuesCodeOutput { get; } = new List<string>();

        public App(AppId appId, string dbPath, IAudioPlayer audioPlayer, IVibration vibration, IUniqueID uniqueID, IMaxFontSize maxFontSize, IReviewRequest reviewRequest, IInAppPurchase inAppPurchase, IKeyboard keyboard, IBundlePathHelper bundlePathHelper)
        {
            AppId = appId;
            // J5Android, KjAnd and JAnd map to Android; every other id, including Male, KjIOS and
            // JIOS, maps to iOS.
            DeviceType = appId == AppId.J5Android || appId == AppId.KjAnd || appId == AppId.JAnd ? DeviceType.And : DeviceType.iOS;
            AudioPlayer = audioPlayer;
            Vibration = vibration;
            UniqueID = uniqueID;
            MaxFontSize = maxFontSize;
            BundlePathHelper = bundlePathHelper;
            InAppPurchase = inAppPurchase;
            ReviewRequest = reviewRequest;

            // Init must come first because the migrations and every later DB call go through the
            // connection it opens. Blocking with GetResult keeps the page from being built before
            // the schema is current.
            DB.Init(dbPath);
            Migration.MigrateFromOldDB().GetAwaiter().GetResult();
            Migration.Migrate().GetAwaiter().GetResult();
            // Set only after both migrations have finished without throwing.
            DB.loaded = true;

            new ServerUserHelper(DB.Settings, DB.Connection, uniqueID).GetServerUser();
            ServerProgressHelper.SyncFireAndForget();

            Resources = new ResourceDictionary
            {
                { "EnglishFont", EnglishFont },
                { "EnglishFontSemibold", Fonts.FontName(FontType.EnglishFontSemibold) },
                { "HiraFont", KanaFont },
                { "SimpleKanjiFont", Fonts.FontName(FontType.SimpleKanji) },
                { "MyBackground", (Color)Theme.BackGroundColor },
            };

            // The start page sits inside a NavigationPage so later pages can be pushed on top of
            // it.
            MainPage = new NavigationPage(StartPage());
        }

        static Page StartPage()
        {
            switch (LoadMode)
            {
                case J5.LoadMode.j5Debug:
                    // Debug mode loads data synchronously with JLoader before the test page is
                    // shown.
                    new JLoader().LoadData().GetAwaiter().GetResult();
                    return new InitialTestPage();
                case J5.LoadMode.forMeAudioOnly:
                    return new AudioOnlyPage();
                default:
                    return new LevelSelectPage(false);
            }
        }

        public static void RaiseFontChangedEvent()
        {
            FontChanged?.Invoke(null, EventArgs.Empty);
        }

        public static void Vibrate()
        {
            if (DB.Settings.VIBRATEONWRONG == 1)
                Vibration.Vibrate();
        }

        public static void RequestReviewOnce()
        {
            // The flag is saved before the request is posted to the main thread, so the prompt is
            // asked for at most once per database, even if the request fails.
            if (DB.Settings.RATEMESHOWN == 0)
            {
                DB.Settings.RATEMESHOWN = 1;
                DB.UpdateAsync(DB.Settings).GetAwaiter().GetResult();
                Device.BeginInvokeOnMainThread(ReviewRequest.RequestReview);
            }
        }

        public static void Output(object output)
        {
            Console.WriteLine(output);
        }
    }
}
