/*
 * Loads every hint into a list of rows and shows one hint at a time when a row is selected. The
 * constructor reads the database on a background task, adds the rows to RowDatas on the main
 * thread, then asks the view through OnScrollToRow to scroll to the first hint of the current
 * level. Selecting a row raises PropertyChanged, and its handler loads that hint into currentHint,
 * fills the hint view and clears the selection. PlayAudio reads currentHint, so it expects a
 * selection to have loaded a hint first.
 */
using J5.Extensions;
using J5.Model.SQLEntities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace J5.ViewModels
{
    public class HintsListViewModel : ViewModel
    {
        HintsListRow selectedRow;
        Hint currentHint;
        L level;
        bool hintViewVisible, showHintPlayButton;
        string hintTitle;
        string hintData;

        /// <summary>
        /// Set by the view; it is read only when the delayed invocation runs, and if it is still
        /// null no scroll happens.
        /// </summary>
        public Action<ScrollToHintRowEventArgs> OnScrollToRow { get; set; }

        public RangeObservableCollection<HintsListRow> RowDatas { get; } =
         new RangeObservableCollection<HintsListRow>();

        /// <summary>
        /// Returns before any rows exist, because the loading task is not awaited. A null level is
        /// fetched by the key currentLevel before its pk is used. When currentLesson is -1, rows
        /// are built from the level's groups, all progs and currentLevel; otherwise they are built
        /// from currentLevel and currentLesson.
        /// </summary>
        public HintsListViewModel(INavigation navigation, L level, int currentLevel, int currentLesson) : base(navigation)
        {
            this.level = level;
            _ = Task.Run(async () =>
            {
                if(level == null)
                {
                    level = await DB.GetLevelWithPk(currentLevel).ConfigureAwait(false);
                }
                List<J5.Model.SQLEntities.G> groups = null;
                List<J5.Model.SQLEntities.Prog> progs = null;

                HintsListRow scrollToHintRow = null;

                if (currentLesson != -1)
                {
                    groups = new List<J5.Model.SQLEntities.G>();
                    progs = new List<J5.Model.SQLEntities.Prog>();
                }
                else
                {
                    groups = await DB.GetGroupsForLevelPk(level.pk).ConfigureAwait(false);
                    progs = await DB.GetProgs().ConfigureAwait(false);
                }
                List<J5.Model.SQLEntities.Hint> hints = await DB.GetAllHints().ConfigureAwait(false);
               
                List<HintsListRow> hintListRows = new List<HintsListRow>();
               
                hints.ForEach(o =>
                {
                    HintsListRow hintListRow;
                    if (currentLesson == -1)
                    {
                        hintListRow = new HintsListRow(o, groups, progs, currentLevel);
                        hintListRows.Add(hintListRow);
                    }
                    else
                    {
                        hintListRow = new HintsListRow(o, currentLevel, currentLesson);
                        hintListRows.Add(hintListRow);
                    }
                    // Keeps the first match in GetAllHints order: with hint levels 1, 2, 2, 3 and
                    // currentLevel 2, the second row is chosen and the third is ignored.
                    if (scrollToHintRow == null && o.Level == currentLevel && hintListRow != null)
                    {
                        scrollToHintRow = hintListRow;
                    }
                });
                // All rows are added in one AddRange call marshalled to the main thread, since
                // this code runs on a background task.
                Device.BeginInvokeOnMainThread(() => RowDatas.AddRange(hintListRows));

                // Does nothing when no hint has the current level, so the list keeps its initial
                // scroll position.
                await Task.Run(async () =>
                {
                    if (scrollToHintRow != null)
                    {
                        // Give time for page to render first else it doesn't scroll

                        await Task.Delay(10).ConfigureAwait(false);

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            OnScrollToRow?.Invoke(new ScrollToHintRowEventArgs(scrollToHintRow));
                        });
                    }
                }).ConfigureAwait(false);
            });
            // Every property change reaches the async handler, but only a change of SelectedRow to
            // a non-null row does any work there.
            PropertyChanged += async (s, e) => await HintsListViewModel_PropertyChanged(s, e).ConfigureAwait(false);
        }

        public HintsListRow SelectedRow
        {
            get => selectedRow;
            set => Set(ref selectedRow, value);
        }

        public double TopSafeArea => App.TopSafeArea;
        public double BottomSafeArea => App.BottomSafeArea;


        public bool HintViewVisible
        {
            get => hintViewVisible;
            set { Set(ref hintViewVisible, value); }
        }

        public bool ShowHintPlayButton
        {
            get => showHintPlayButton;
            set { Set(ref showHintPlayButton, value); }
        }

        public string HintTitle
        {
            get => hintTitle;
            set { Set(ref hintTitle, value); }
        }

        public string HintData
        {
            get => hintData;
            set { Set(ref hintData, value); }
        }

        private async Task HintsListViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Setting SelectedRow to null at the end raises this handler again, and the null check
            // makes that second pass do nothing.
            if (e.PropertyName == nameof(SelectedRow) && SelectedRow != null)
            {
                await Task.Run(async () =>
                {
                    // If no hint is found, currentHint becomes null and the hint view is not
                    // opened.
                    currentHint = await DB.GetHint(SelectedRow.ID).ConfigureAwait(false);
                    if (currentHint != null)
                    {
                        HintTitle = currentHint.Title;
                        HintData = currentHint.Data;
                        ShowHintPlayButton = HintHasAudio(currentHint);
                        HintViewVisible = true;

                        RaisePropertyChanged(nameof(HintViewVisible));
                    }
                }).ConfigureAwait(false);


                SelectedRow = null;
            }
        }

        /// <summary>
        /// True when both the _M and _F files for the hint id can be played, or when the _C file
        /// can. For id 7 it checks Gram/g7_M.mp3 and Gram/g7_F.mp3, then Gram/g7_C.mp3. This
        /// matches the fallback in PlayAudio.
        /// </summary>
        static bool HintHasAudio(Hint hint)
        {
            return (App.AudioPlayer.CanPlayMp3(string.Format("Gram/g{0}_M.mp3", hint.id)) &&
                      App.AudioPlayer.CanPlayMp3(string.Format("Gram/g{0}_F.mp3", hint.id))) ||
                      App.AudioPlayer.CanPlayMp3(string.Format("Gram/g{0}_C.mp3", hint.id));
        }

        public bool ShowBlurredBackground => true;

        public ICommand HintDone
        {
            get
            {
                return new Command(() =>
                {
                    HintViewVisible = false;
                    RaisePropertyChanged(nameof(HintViewVisible));
                });
            }
        }

        public ICommand PlayAudio
        {
            get
            {
                return new Command(() =>
                {
                    // VOICEGENDER 0 picks the _M file and any other value picks _F, with _C used
                    // when that file cannot be played. With id 12 and VOICEGENDER 1 it tries
                    // Gram/g12_F.mp3, then Gram/g12_C.mp3.
                    var genderCode = DB.Settings.VOICEGENDER == 0 ? "M" : "F";
                    var filePath = string.Format("Gram/g{0}_{1}.mp3", currentHint.id, genderCode);
                    if (!App.AudioPlayer.CanPlayMp3(filePath))
                    {
                        filePath = string.Format("Gram/g{0}_C.mp3", currentHint.id);
                    }
                    App.AudioPlayer.PlayMp3(filePath);
                });
            }
        }


    }
}
