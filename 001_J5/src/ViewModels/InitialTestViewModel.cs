/*
 * Backs a developer test menu whose commands mostly push tool or test pages, run background tasks,
 * play audio or write a status string to ResultText. Every command property is expression-bodied,
 * so each read builds a fresh Command, usually through one of the private factories Push,
 * QualityCheck, Quiz, Play and Run. Push opens pages without animation on the base view model's
 * Navigation. Run awaits a task, then posts a completion message to ResultText on the main thread.
 * ReleaseModeTapped is the one command that replaces the main page instead of pushing onto it.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.ForMe;
using J5.Model;
using J5.Model.Loader;
using J5.Model.Revamp;
using J5.Model.SQLEntities;
using J5.Server;
using J5.Utilities;
using J5.ViewModels.QuizViewModels;
using J5.Views;
using J5.Views.ForMe;
using J5.Views.TestPages;
using Xamarin.Forms;

namespace J5.ViewModels
{
    /// <summary>
    /// Immutable carrier for a single status message, fixed in the constructor.
    /// </summary>
    public class TestStatusEventArgs
    {
        public string Message { get; }

        public TestStatusEventArgs(string message)
        {
            Message = message;
        }
    }

    public class InitialTestViewModel : ViewModel
    {
        string audioButtonText;
        string accentText;
        string resultText;
        string accentInputText;

        public InitialTestViewModel(INavigation navigation) : base(navigation) { }

        public string AccentText { get => accentText; set => Set(ref accentText, value); }
        public string AccentInputText { get => accentInputText; set => Set(ref accentInputText, value); }
        public string ResultText { get => resultText; set => Set(ref resultText, value); }

        /// <summary>
        /// Clears App.LoadMode and swaps the whole main page for a new NavigationPage rooted at
        /// LevelSelectPage(false). The current navigation stack, this menu included, is therefore
        /// dropped rather than pushed onto.
        /// </summary>
        public ICommand ReleaseModeTapped => new Command(() =>
        {
            App.LoadMode = null;
            Application.Current.MainPage = new NavigationPage(new LevelSelectPage(false));
        });
        /// <summary>
        /// The kanji check is moved onto a thread-pool thread with Task.Run; Run then reports
        /// completion on the main thread.
        /// </summary>
        public ICommand CheckAllKanjisExist => Run(() => Task.Run(Checks.CheckAllKanjisExist), "Kanji check done");

        /// <summary>
        /// Push takes a factory, so each page is constructed only when the button is tapped, not
        /// when the command is read.
        /// </summary>
        public ICommand RelativesFixerTapped => Push(() => new RelativesFixerPage());
        public ICommand AudioOnlyModeTapped => Push(() => new AudioOnlyPage());
        public ICommand VocabButtonTapped => Push(() => new LessonBuilderJishoLinker());
        public ICommand CustomFilterButtonTapped => Push(() => new LessonBuilderLevelListView(LessonBuilderLessonListMode.LessonFinalCheckCurrentData, 5));
        public ICommand EditDataButtonTapped => Push(() => new LessonBuilderLevelListView(LessonBuilderLessonListMode.WordsWithMissingDataList, 5));
        public ICommand VocabInputButtonTapped => Push(() => new LessonBuilderVocabInput());

        /// <summary>
        /// ResultText changes only after the awaited task finishes without throwing, because Run's
        /// status line follows the await.
        /// </summary>
        public ICommand ClearDBTapped => Run(Loader.ClearData, "DB cleared");
        /// <summary>
        /// Builds a new ServerUserHelper from DB.Settings, DB.Connection and App.UniqueID on every
        /// tap.
        /// </summary>
        public ICommand ClearSettings => Run(() => new ServerUserHelper(DB.Settings, DB.Connection, App.UniqueID).ClearServerUser(), "Settings cleared");

        /// <summary>
        /// Each quality-check command opens LessonBuilderLevelListView for one level number, 5 down
        /// to 1, in the given list mode; the Old and Cheat variants differ only in that mode.
        /// </summary>
        public ICommand QualityCheckN5Tapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckCurrentData, 5);
        public ICommand QualityCheckN4Tapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckCurrentData, 4);
        public ICommand QualityCheckN3Tapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckCurrentData, 3);
        public ICommand QualityCheckN2Tapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckCurrentData, 2);
        public ICommand QualityCheckN1Tapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckCurrentData, 1);
        public ICommand QualityCheckN3OldTapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckWithOldData, 3);
        public ICommand QualityCheckN2OldTapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckWithOldData, 2);
        public ICommand QualityCheckN1OldTapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckWithOldData, 1);
        public ICommand QualityCheckN2CheatTapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckWithCheatData, 2);
        public ICommand QualityCheckN1CheatTapped => QualityCheck(LessonBuilderLessonListMode.LessonFinalCheckWithCheatData, 1);

        public ICommand KanjiDetailsTapped => Push(() => new KanjiDetailsPage("水"));
        public ICommand MultiTapped => Push(() => new MultiPickerTestPage());
        public ICommand ControlsTapped => Push(() => new ControlTestPage());

        /// <summary>
        /// LevelsTapped pushes LevelSelectPage(true) onto the current stack, whereas
        /// ReleaseModeTapped roots a new stack with false.
        /// </summary>
        public ICommand PurchasesTapped => Push(() => new PurchasesPage(4));
        public ICommand LevelsTapped => Push(() => new LevelSelectPage(true));

        /// <summary>
        /// Copies the typed text into AccentText, which PlayAccentButton reads when it is tapped.
        /// </summary>
        public ICommand AccentLookupTextChanged => new Command(() => AccentText = AccentInputText);
        /// <summary>
        /// Play takes a delegate, so the text is read at tap time. After typing into
        /// AccentInputText and firing AccentLookupTextChanged, this plays the new AccentText.
        /// </summary>
        public ICommand PlayAccentButton => Play(() => AccentText);
        public ICommand AudioTestTapped => Play(() => "雨");
        public ICommand AudioTestTapped2 => Play(() => "飴");
        public ICommand AudioTestTapped3 => Play(() => "鳥");
        public ICommand AudioTestTapped4 => Play(() => "取り");
        public ICommand AudioTestTapped5 => Play(() => "肚裡");

        public ICommand LogTapped => Run(() => ServerHelper.LogAsync(1), "Logged");
        /// <summary>
        /// ClearServerUser is awaited before GetServerUser is called, so the lookup starts only
        /// after the clear completes. ResultText is not updated by this command.
        /// </summary>
        public ICommand SetUserTapped => new Command(async () =>
        {
            var serverUserHelper = new ServerUserHelper(DB.Settings, DB.Connection, App.UniqueID);
            await serverUserHelper.ClearServerUser().ConfigureAwait(false);
            serverUserHelper.GetServerUser();
        });
        /// <summary>
        /// Shows the stored ServerUserID and iCloudUnid from DB.Settings, separated by a space.
        /// </summary>
        public ICommand UserTapped => new Command(() => ResultText = $"User: {DB.Settings.ServerUserID} {DB.Settings.iCloudUnid}");
        /// <summary>
        /// SyncFireAndForget is not awaited, so the message only means the sync was started, not
        /// that it finished.
        /// </summary>
        public ICommand ProgressSyncTapped => new Command(() =>
        {
            ServerProgressHelper.SyncFireAndForget();
            ResultText = "Sync started";
        });

        /// <summary>
        /// The quiz commands differ only in QuizMode and hint visibility; when hint visibility is
        /// omitted it defaults to Show.
        /// </summary>
        public ICommand MultiPick1Tapped => Quiz(QuizMode.EToKjKeyboard, HintVisibility.Show);
        public ICommand MultiPick2Tapped => Quiz(QuizMode.EToKjKeyboard, HintVisibility.Hidden);
        public ICommand MultiPick3Tapped => Quiz(QuizMode.KjKeyboard, HintVisibility.Show);
        public ICommand MultiPick4Tapped => Quiz(QuizMode.KjKeyboard, HintVisibility.Hidden);

        public ICommand Show1Tapped => Quiz(QuizMode.KjSelectE);
        public ICommand Show2Tapped => Quiz(QuizMode.KjSelectE);
        public ICommand Show3Tapped => Quiz(QuizMode.KjSelectE);

        public ICommand QuizKjWide1Tapped => Quiz(QuizMode.KjSelectE);
        public ICommand QuizKjWide2Tapped => Quiz(QuizMode.KjSelectE);

        public ICommand EToKToDrw1Tapped => Quiz(QuizMode.EToKjDraw, HintVisibility.Show);
        public ICommand EToKToDrw2Tapped => Quiz(QuizMode.EToKjDraw, HintVisibility.Partial);
        public ICommand EToKToDrw3Tapped => Quiz(QuizMode.EToKjDraw, HintVisibility.Hidden);

        /// <summary>
        /// Pushes with animation turned off; nothing runs after the push, so ConfigureAwait(false)
        /// has no visible effect here.
        /// </summary>
        ICommand Push(Func<Page> page) => new Command(async () => await Navigation.PushAsync(page(), false).ConfigureAwait(false));

        ICommand QualityCheck(LessonBuilderLessonListMode mode, int level) => Push(() => new LessonBuilderLevelListView(mode, level));

        /// <summary>
        /// Each quiz page gets a new QuizViewModel that shares this view model's Navigation, with
        /// the fixed argument 35 and the given mode and hints.
        /// </summary>
        ICommand Quiz(QuizMode mode, HintVisibility hintVisibility = HintVisibility.Show) => Push(() => new QuizPage(new QuizViewModel(Navigation, 35, mode, hintVisibility)));

        /// <summary>
        /// App.AudioPlayer.Play receives whatever the delegate returns at the moment of each tap.
        /// </summary>
        ICommand Play(Func<string> text) => new Command(() => App.AudioPlayer.Play(text()));

        /// <summary>
        /// The await does not return to the UI context, so the status write is posted back with
        /// BeginInvokeOnMainThread. For example, ClearDBTapped awaits Loader.ClearData and then
        /// shows "DB cleared".
        /// </summary>
        ICommand Run(Func<Task> action, string doneText) => new Command(async () =>
        {
            await action().ConfigureAwait(false);
            Device.BeginInvokeOnMainThread(() => ResultText = doneText);
        });
    }
}
