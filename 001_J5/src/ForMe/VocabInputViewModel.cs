/*
 * Backs a form for entering and editing vocab stored on the server. GetButtonTapped loads every
 * vocab for the typed JLPT level. Selecting one, or fetching the next unlinked one, copies it into
 * the form through EditVocab and lists the Jisho entries with the same kana. A pending Jisho link,
 * chosen by picking a reading row or the not-in-Jisho command, waits in jishoId and
 * jishoReadingIndex until SendButtonTapped builds a Vocab from the fields and sends it.
 * editedVocab decides whether the send updates or adds, and ClearFields resets both after a
 * successful send.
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

namespace J5.ForMe
{
    public class VocabInputViewModel : ViewModel
    {
        /// <summary>
        /// Stored as the pending JishoID by NotInJishoButtonTapped, together with reading index 1.
        /// </summary>
        const int NotInJishoId = 9999999;

        /// <summary>
        /// Numeric fields are kept as text for entry binding and parsed only when used; the
        /// defaults are level 5, book 1 and sub 0.
        /// </summary>
        string jlptLevel = "5";
        string bookID = "1";
        string subID = "0";
        string kana;
        string kanji;
        string jSents1;
        string jSents2;
        string english;
        string eSents1;
        string eSents2;
        string notes;
        int completionPercentage;
        List<Vocab> vocabList = new List<Vocab>();
        Vocab selectedVocabRow;
        JishoRowData selectedJishoRow;
        /// <summary>
        /// Non-null while an existing vocab is loaded into the form; the next send copies the form
        /// into it instead of adding a new vocab.
        /// </summary>
        Vocab editedVocab;
        /// <summary>
        /// Pending link sent with the next Vocab; null means none has been chosen.
        /// </summary>
        int? jishoId;
        int? jishoReadingIndex;

        public VocabInputViewModel(INavigation navigation) : base(navigation)
        {
        }

        public string JLPTLevel { get => jlptLevel; set => Set(ref jlptLevel, value); }
        public string BookID { get => bookID; set => Set(ref bookID, value); }
        public string SubID { get => subID; set => Set(ref subID, value); }
        public string Kana { get => kana; set => Set(ref kana, value); }
        public string Kanji { get => kanji; set => Set(ref kanji, value); }
        public string JSents1 { get => jSents1; set => Set(ref jSents1, value); }
        public string JSents2 { get => jSents2; set => Set(ref jSents2, value); }
        public string English { get => english; set => Set(ref english, value); }
        public string ESents1 { get => eSents1; set => Set(ref eSents1, value); }
        public string ESents2 { get => eSents2; set => Set(ref eSents2, value); }
        public string Notes { get => notes; set => Set(ref notes, value); }
        public int CompletionPercentage { get => completionPercentage; set => Set(ref completionPercentage, value); }
        public List<Vocab> VocabList { get => vocabList; set => Set(ref vocabList, value); }
        public ObservableCollection<JishoRowData> JishoDatas { get; } = new ObservableCollection<JishoRowData>();
        public GridLength VocabGridWidth => GridLength.Star;
        public GridLength JishoGridWidth => GridLength.Star;

        public Vocab SelectedVocabRow
        {
            get => selectedVocabRow;
            set
            {
                Set(ref selectedVocabRow, value);
                if (value != null)
                    EditVocab(value).Forget();
            }
        }

        public JishoRowData SelectedJishoRow
        {
            get => selectedJishoRow;
            set
            {
                Set(ref selectedJishoRow, value);
                // Only reading rows carry a JishoId, so the header and spacer rows leave the
                // pending link unchanged.
                if (value?.JishoId != null)
                {
                    jishoId = value.JishoId;
                    jishoReadingIndex = value.ReadingIndex;
                }
            }
        }

        public ICommand GetButtonTapped => new Command(async () => await LoadVocabList().ConfigureAwait(false));

        public ICommand SendButtonTapped => new Command(async () =>
        {
            // If any of the three fields is not a whole number, nothing is sent and no message is
            // shown.
            if (!int.TryParse(JLPTLevel, out int jlpt) || !int.TryParse(BookID, out int bookId) || !int.TryParse(SubID, out int subId))
                return;

            var vocab = new Vocab(jlpt, bookId, subId, Kanji, Kana, English, Notes, ESents1, ESents2, JSents1, JSents2) { JishoID = jishoId, JishoReadingIndex = jishoReadingIndex };
            if (editedVocab != null)
            {
                // Update copies the new values into the loaded instance, so that instance, not the
                // fresh one, is what gets sent.
                editedVocab.Update(vocab);
                vocab = editedVocab;
            }

            if (await ServerHelper.AddOrUpdateVocab(vocab).ConfigureAwait(false))
            {
                // After success the form is cleared with the next book id (book 12 gives 13) and
                // the list is reloaded. On failure the fields stay as typed.
                Device.BeginInvokeOnMainThread(() => ClearFields(bookId + 1));
                await LoadVocabList().ConfigureAwait(false);
            }
        });

        public ICommand AddSubButtonTapped => new Command(() =>
        {
            // A non-numeric SubID is left unchanged.
            if (int.TryParse(SubID, out int subId))
                SubID = (subId + 1).ToString();
        });

        public ICommand NotInJishoButtonTapped => new Command(() =>
        {
            jishoId = NotInJishoId;
            jishoReadingIndex = 1;
        });

        public ICommand PhraseButtonTapped => new Command(() => { });

        public ICommand GetNextJishoButtonTapped => new Command(async () =>
        {
            // Asks the server for a vocab without a Jisho link and loads it into the form; a null
            // reply does nothing.
            var vocab = await ServerHelper.GetNextWithoutJisho().ConfigureAwait(false);
            if (vocab != null)
                await EditVocab(vocab).ConfigureAwait(false);
        });

        async Task LoadVocabList()
        {
            // A non-numeric level skips the load and leaves the list as it was.
            if (!int.TryParse(JLPTLevel, out int jlpt))
                return;

            var vocabs = await ServerHelper.GetAllForLevel(jlpt).ConfigureAwait(false) ?? new List<Vocab>();
            Device.BeginInvokeOnMainThread(() =>
            {
                // Newest first: book id descending, then sub id descending.
                VocabList = vocabs.OrderByDescending(o => o.BookId).ThenByDescending(o => o.SubId).ToList();
                // Integer percentage of vocab that have a Jisho link, rounded down: 7 of 20 gives
                // 35 and 1 of 3 gives 33. An empty list gives 0 instead of dividing by zero.
                CompletionPercentage = vocabs.Count == 0 ? 0 : vocabs.Count(o => o.JishoID != null) * 100 / vocabs.Count;
                // When nothing is being edited, the suggested book id is the highest one plus one,
                // or 1 for an empty list.
                if (editedVocab == null)
                    BookID = (vocabs.Select(o => o.BookId).DefaultIfEmpty(0).Max() + 1).ToString();
            });
        }

        async Task EditVocab(Vocab vocab)
        {
            // The Jisho lookup finishes before any field is touched; the form and editedVocab are
            // then set together on the main thread.
            var jishos = await ServerHelper.GetAllWithKana(vocab.K).ConfigureAwait(false) ?? new List<Jisho>();
            Device.BeginInvokeOnMainThread(() =>
            {
                editedVocab = vocab;
                JLPTLevel = vocab.JlptLevel.ToString();
                BookID = vocab.BookId.ToString();
                SubID = vocab.SubId.ToString();
                Kana = vocab.K;
                Kanji = vocab.Kj;
                English = vocab.Eng;
                Notes = vocab.Notes;
                JSents1 = vocab.JSent1;
                JSents2 = vocab.JSent2;
                ESents1 = vocab.ESent1;
                ESents2 = vocab.ESent2;
                jishoId = vocab.JishoID;
                jishoReadingIndex = vocab.JishoReadingIndex;

                JishoDatas.Clear();
                jishos.SelectMany(JishoRowData.RowsForJisho).ToList().ForEach(o => JishoDatas.Add(o));
            });
        }

        void ClearFields(int nextBookId)
        {
            editedVocab = null;
            jishoId = null;
            jishoReadingIndex = null;
            BookID = nextBookId.ToString();
            SubID = "0";
            // JLPTLevel is kept, so repeated entry at one level needs no retyping.
            Kana = Kanji = English = Notes = JSents1 = JSents2 = ESents1 = ESents2 = string.Empty;
            JishoDatas.Clear();
        }
    }
}
