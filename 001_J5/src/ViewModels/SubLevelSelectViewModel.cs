/*
 * Lists the levels of one tier and opens the lesson list for a tapped level. The constructor
 * starts LoadData without awaiting it. LoadData fetches the tier's levels, wraps each in a
 * LevelRowData with the shared color, and adds them to RowDatas on the main thread in a single
 * AddRange. LevelTapped finds the row by title and navigates on the main thread, and Rotated
 * rebuilds the list on every call after the first.
 */
using J5.Extensions;
using J5.Utilities;
using J5.Views;
using Color = System.Drawing.Color;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace J5.ViewModels
{
    public class SubLevelSelectViewModel : ViewModel
    {
        LevelRowData selectedLevel;
        int tier;
        Color levelColor;
        /// <summary>
        /// Lets Rotated skip its first call.
        /// </summary>
        bool initializing = true;

        public SubLevelSelectViewModel(INavigation navigation, int tier, Color levelColor) : base(navigation)
        {
            RowDatas = new RangeObservableCollection<LevelRowData>();
            this.tier = tier;
            this.levelColor = levelColor;
            LoadData().Forget();
        }

        public RangeObservableCollection<LevelRowData> RowDatas { get; }
        public LevelRowData SelectedLevel { get => selectedLevel; set => Set(ref selectedLevel, value); }
        public bool ShowBackButton => true;

        public void LevelTapped(string title)
        {
            // Sets the backing field directly, so no change notification fires. The first row with
            // that title wins, and no match gives null.
            selectedLevel = RowDatas.Where(o => o.Title == title).FirstOrDefault();

            Device.BeginInvokeOnMainThread(async () =>
            {
                await Navigate().ConfigureAwait(false);
            });

        }
        async Task Navigate()
        {
            // Passes the level's PK, its JLPT level and this tier's color to the next page.
            await Navigation.PushAsync(new LessonSelectPage(SelectedLevel.PK, SelectedLevel.JLPTLevel, levelColor), false).ConfigureAwait(false);
        }

        async Task LoadData()
        {
            var levels = (await DB.GetLevelsForTier(tier).ConfigureAwait(false)).ToList();
            var levelRowDatas = new System.Collections.Generic.List<LevelRowData>();
            levels.ForEach(o => levelRowDatas.Add(new LevelRowData(o, levelColor)));

            Device.BeginInvokeOnMainThread(() =>
            {
                RowDatas.AddRange(levelRowDatas);
            });
        }

        public void Rotated()
        {
            // The snapshot is taken first because Clear empties the collection that the re-add
            // draws from.
            var copy = new System.Collections.Generic.List<LevelRowData>();
            RowDatas.ForEach(o => copy.Add(o));
            // The first call, or any call while the list is empty, only clears the flag.
            if (initializing || copy.Count == 0)
            {
                initializing = false;
                return;
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                RowDatas.Clear();
                RowDatas.AddRange(copy);
            });
        }

    }
}
