/*
 * Walks through every server vocab that has no Jisho link and lets the user attach one. LoadVocabs
 * fetches all vocab, keeps those with a null JishoID and shows the first. ShowVocab looks up the
 * Jisho entries that share the vocab's kana and rebuilds the selectable rows on the main thread.
 * Picking a reading row, or tapping the no-entry command, writes the link into the current vocab,
 * saves it to the server and advances index. NextTapped skips ahead without saving.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Server;
using J5.Utilities;
using J5.ViewModels;
using WebModels;
using Xamarin.Forms;

namespace J5.ForMe.ForPage
{
    public class LessonBuilderJishoLinkerViewModel : ViewModel
    {
        /// <summary>
        /// Written as JishoID by NoJishoTapped, so the vocab no longer has a null JishoID and is
        /// left out of the next load.
        /// </summary>
        const int NoJishoId = 9999999;

        /// <summary>
        /// Filled once by LoadVocabs. index points at the vocab being shown and may pass the end,
        /// where vocab becomes null.
        /// </summary>
        List<Vocab> vocabsWithoutJisho = new List<Vocab>();
        List<Jisho> jishos = new List<Jisho>();
        int index;
        Vocab vocab;
        JishoRowData selectedJishoRow;

        public LessonBuilderJishoLinkerViewModel(INavigation navigation) : base(navigation)
        {
            LoadVocabs().Forget();
        }

        public ObservableCollection<JishoRowData> JishoDatas { get; } = new ObservableCollection<JishoRowData>();

        public string WordKj => vocab?.Kj;
        public string WordK => vocab?.K;
        public string WordEng => vocab?.Eng;
        public string SentKj => vocab?.JSent1;
        public string SentK => vocab?.JSent2;
        public string SentEng => vocab?.ESent1;
        /// <summary>
        /// For example, 10 unlinked vocab with index 3 shows "7", counting the vocab on screen.
        /// </summary>
        public string RemainingCount => (vocabsWithoutJisho.Count - index).ToString();

        public JishoRowData SelectedJishoRow
        {
            get => selectedJishoRow;
            set
            {
                Set(ref selectedJishoRow, value);
                // Header and spacer rows have no JishoId, so selecting them changes nothing.
                // JishoKj comes from the matching entry in jishos, the list the rows were built
                // from.
                if (value?.JishoId != null && vocab != null)
                {
                    vocab.JishoID = value.JishoId;
                    vocab.JishoReadingIndex = value.ReadingIndex;
                    vocab.JishoKj = jishos.First(o => o.id == value.JishoId).kj;
                    SaveAndShowNext().Forget();
                }
            }
        }

        public ICommand NoJishoTapped => new Command(async () =>
        {
            if (vocab == null)
                return;
            vocab.JishoID = NoJishoId;
            vocab.JishoReadingIndex = 1;
            await SaveAndShowNext().ConfigureAwait(false);
        });

        public ICommand NeedsFixTapped => new Command(() => { });

        public ICommand NextTapped => new Command(async () =>
        {
            // Stops at the last item, so skipping never moves past the end; skipped vocab stay
            // unlinked.
            if (index >= vocabsWithoutJisho.Count - 1)
                return;
            index++;
            await ShowVocab().ConfigureAwait(false);
        });

        async Task LoadVocabs()
        {
            var vocabs = await ServerHelper.GetAll().ConfigureAwait(false) ?? new List<Vocab>();
            vocabsWithoutJisho = vocabs.Where(o => o.JishoID == null).ToList();
            index = 0;
            await ShowVocab().ConfigureAwait(false);
        }

        async Task SaveAndShowNext()
        {
            // The save result is not checked, so index advances whether or not the server accepted
            // the change.
            await ServerHelper.AddOrUpdateVocab(vocab).ConfigureAwait(false);
            index++;
            await ShowVocab().ConfigureAwait(false);
        }

        async Task ShowVocab()
        {
            vocab = vocabsWithoutJisho.ElementAtOrDefault(index);
            // Past the end there is no vocab, so the list is emptied and every word property
            // becomes null. A null server reply is treated as no entries.
            jishos = vocab == null ? new List<Jisho>() : await ServerHelper.GetAllWithKana(vocab.K).ConfigureAwait(false) ?? new List<Jisho>();

            // The collection and the bindings are changed on the main thread because this code
            // runs after ConfigureAwait(false) continuations.
            Device.BeginInvokeOnMainThread(() =>
            {
                JishoDatas.Clear();
                jishos.SelectMany(JishoRowData.RowsForJisho).ToList().ForEach(o => JishoDatas.Add(o));

                RaisePropertyChanged(nameof(WordKj));
                RaisePropertyChanged(nameof(WordK));
                RaisePropertyChanged(nameof(WordEng));
                RaisePropertyChanged(nameof(SentKj));
                RaisePropertyChanged(nameof(SentK));
                RaisePropertyChanged(nameof(SentEng));
                RaisePropertyChanged(nameof(RemainingCount));
            });
        }
    }
}
