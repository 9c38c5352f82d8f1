/*
 * Supports a screen for editing one vocabulary item against dictionary lookups. Loading copies the
 * item's stored override values into editable properties, fetches dictionary entries for its
 * reading through ServerHelper, then filters and orders them. On the UI thread it fills JishoDatas
 * with display rows and builds a tag summary in Notice. The button commands copy either the item's
 * own value or the top dictionary entry's value into those properties, and SaveHit writes them
 * back, saves, closes the view and asks the parent list to show the next item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using J5.Server;
using J5.ViewModels;
using WebModels;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace J5.ForMe
{
    public class LessonBuilderVocabEditViewModel : ViewModel
    {
        /// <summary>
        /// Parent list, told to show its next item once a save has finished.
        /// </summary>
        LessonBuilderLessonListViewModel parent;

        public LessonBuilderVocabEditViewModel(LessonBuilderLessonListViewModel parent, INavigation navigation, Vocab vocab) : base(navigation)
        {
            this.parent = parent;
            JishoDatas = new ObservableCollection<JishoRowData>();
            LoadVocabData(vocab);
        }
        /// <summary>
        /// Backing fields for staged edits, which reach vocab only when SaveHit copies them across.
        /// </summary>
        string useEng;
        string useKj;
        string useK;
        bool excludeIsChecked;
        bool appendixIsChecked;
        string specialNote;
        string notice;
        Vocab vocab;



        /// <summary>
        /// Entries left after filtering and ordering. The J buttons read its first element, so the
        /// ordering decides what they copy.
        /// </summary>
        List<Jisho> jishos = new List<Jisho>();

        /// <summary>
        /// This is async void, so the constructor cannot await it. The staged properties are set at
        /// once, but the lookup and row building finish later.
        /// </summary>
        public async void LoadVocabData(Vocab vocab)
        {
            this.vocab = vocab;
            UseKj = vocab.KjAppKj;
            UseK = vocab.KjAppK;
            UseEng = vocab.KjAppEng;
            AppendixIsChecked = vocab.KjAppAppendix;
            ExcludeIsChecked = vocab.KjAppExclude;
            SpecialNote = vocab.KjAppSpecialType;
            // A null result becomes an empty list. ConfigureAwait(false) lets the rest continue
            // off the UI thread, which is why the collection updates are posted to the main
            // thread.
            this.jishos = await ServerHelper.GetAllWithKana(vocab.K).ConfigureAwait(false) ?? new List<Jisho>();
            // Keeps entries whose k equals vocab.K or lists it as an item in bracketed,
            // comma-separated form. For example, K "ゆく" matches "[いく, ゆく]" through ", ゆく]".
            jishos = jishos.Where(o => o.k==vocab.K || o.k.Contains("[" + vocab.K + ",") || o.k.Contains(", " + vocab.K + ",") || o.k.Contains(", " + vocab.K + "]")).ToList();
            // Sorting on a bool puts entries whose summary contains the English gloss first.
            // OrderByDescending is stable, so the rest keep server order.
            jishos = jishos.OrderByDescending(o => o.summary.Contains(vocab.Eng)).ToList();

            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {
                JishoDatas.Clear();
                // Resetting here stops tags from an earlier load piling up, since
                // AddLinesForJishoEntry only appends.
                Notice = null;
                bool jishoHasKanji = false;

                jishos.ForEach(o =>
                {
                    if (!string.IsNullOrEmpty(o.kj))
                    {
                        jishoHasKanji = true;
                    }
                    this.AddLinesForJishoEntry(o);
                });
                // This is a plain assignment, so when no entry has kanji it replaces any tags
                // appended above.
                if (!jishoHasKanji) Notice = "No Kanji";
            }
                );


        }

        /// <summary>
        /// Kj and K write straight into the shared vocab, unlike the Use properties, which stay
        /// staged until SaveHit.
        /// </summary>
        public string Kj
        {
            get => vocab.Kj;
            set => vocab.Kj=value;
        }
        public string K
        {
            get => vocab.K;
            set => vocab.K=value;
        }

        public string JSent1 => vocab.JSent1;
        public string JSent2 => vocab.JSent2;
        public string ESent1 => vocab.ESent1;
        public string ESent2 => vocab.ESent2;

        public string TangoEng
        {
            get => vocab.Eng;

        }

        public ObservableCollection<JishoRowData> JishoDatas{get;}

        /// <summary>
        /// Adds rows only for entries whose kanji matches vocab.Kj by the same list rule, or for
        /// every entry when vocab.Kj is empty. Each entry gets a header row, one row per summary
        /// segment after the first, and two blank rows. For example, summary "a;;b;;c" yields five
        /// rows.
        /// </summary>
        void AddLinesForJishoEntry(Jisho jisho)
        {
            var vKj = vocab.Kj;
            if (string.IsNullOrEmpty(vKj) || (jisho.kj != null && (jisho.kj.Contains("[" + vKj + ",") || jisho.kj == vKj || jisho.kj.Contains(", " + vKj + ",") || jisho.kj.Contains(", " + vKj + "]"))))
            {
                var firstLine = string.IsNullOrEmpty(jisho.kj) ? $"{jisho.freq} {jisho.k}" : $"{jisho.freq} {jisho.kj}  -  {jisho.k}";
                JishoDatas.Add(new JishoRowData(Color.White, firstLine));
                // Segment 0 is skipped because the loop starts at 1.
                var summaries = jisho.summary.Split(";;").ToList();
                for (int i = 1; i < summaries.Count; i++)
                {
                    // Each test is a plain substring match, so a tag is appended again for every
                    // matching segment and entry. Appending to a null Notice yields just the added
                    // text.
                    if (summaries[i].Contains("word usually written using kana alone")) Notice += " Kana Only";
                    if (summaries[i].Contains("keiyodoshi")) Notice += "な Adjective";
                    if (summaries[i].Contains("kenjougo")) Notice += " Humble";
                    if (summaries[i].Contains("sonkeigo")) Notice += " Honorific";
                    if (summaries[i].Contains("teineigo")) Notice += " Polite";
                    // Only the generic Adjective tag is deduplicated. After a keiyodoshi segment
                    // adds "な Adjective", an "adj" segment adds nothing more.
                    if (summaries[i].Contains("adj")) { if (Notice == null || !Notice.Contains("Adjective")) Notice += " Adjective"; }
                    if (summaries[i].Contains("adv")) Notice += " Adverb";
                    if (summaries[i].Contains("ctr")) Notice += " Counter";
                    if (summaries[i].Contains("exp")) Notice += " Expression";
                    if (summaries[i].Contains("fam")) Notice += " Familiar";
                    if (summaries[i].Contains("suf")) Notice += " Suffix";
                    if (summaries[i].Contains("pref")) Notice += " Prefix";
                    if (summaries[i].Contains("vi")) Notice += " Intransitive Verb";
                    if (summaries[i].Contains("vt")) Notice += " Transitive Verb";
                    if (summaries[i].Contains("suru")) Notice += " Noun / する verb";
                    if (summaries[i].Contains("intransitive")) Notice += " Intransitive Verb";
                    if (summaries[i].Contains(" transitive")) Notice += " Transitive Verb";
                    // Strips the common-noun label from the displayed text only; jisho.summary is
                    // unchanged.
                    var sum = summaries[i].Replace("POSs: noun (common) (futsuumeishi)", "");
                    sum= sum.Replace("POSs: noun (common) (futsuumeishi), ", "");

                    // Rows carry the entry id and segment index alongside the text.
                    JishoDatas.Add(new JishoRowData(Color.White, (int)jisho.id, i, "  " + sum));
                }

                JishoDatas.Add(new JishoRowData());
                JishoDatas.Add(new JishoRowData());
            }
        }

        public string UseEng
        {
            get => useEng;
            set
            {
                Set(ref useEng, value, false);
            }
        }

        public string UseKj
        {
            get => useKj;
            set
            {
                Set(ref useKj, value, false);
            }
        }

        public string UseK
        {
            get => useK;
            set
            {
                Set(ref useK, value, false);
            }
        }

        public bool ExcludeIsChecked
        {
            get => excludeIsChecked;
            set
            {
                Set(ref excludeIsChecked, value, false);
            }
        }

        public bool AppendixIsChecked
        {
            get => appendixIsChecked; 
            set
            {
                Set(ref appendixIsChecked, value, false);
            }
        }

        public string SpecialNote
        {
            get => specialNote;
            set
            {
                Set(ref specialNote, value, false);
            }
        }



        public string Notice
        {
            get => notice;
            set
            {
                Set(ref notice, value, false);
            }
        }


        /// <summary>
        /// Each get builds a new Command. It saves vocab as it stands, including direct Kj and K
        /// edits but not staged values, then reloads, which resets the staged properties from vocab
        /// and discards unsaved staged edits.
        /// </summary>
        public ICommand UpdateVocabHit
        {
            get
            {
                return new Command(async () =>
                {
                    await ServerHelper.AddOrUpdateVocab(vocab).ConfigureAwait(false);
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                   {
                       LoadVocabData(vocab);
                   });
                }
            );
            }
        }

        public ICommand SaveHit
        {
            get
            {
                return new Command(async () =>
                {
                    // Staged values are copied into vocab before the save so the server receives
                    // them.
                    vocab.KjAppKj = UseKj;
                    vocab.KjAppK = UseK;
                    vocab.KjAppEng = UseEng;
                    vocab.KjAppExclude= ExcludeIsChecked;
                    vocab.KjAppAppendix= AppendixIsChecked;
                    vocab.KjAppSpecialType= SpecialNote;
                    await ServerHelper.AddOrUpdateVocab(vocab).ConfigureAwait(false);
                    // The view is popped before the parent moves on. Both steps are posted to the
                    // main thread because the save continued off it.
                    Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
                    {
                        await this.PopView().ConfigureAwait(false);
                        await parent.ShowNext().ConfigureAwait(false);
                    });

                }
            );
            }
        }

        public ICommand KjTButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    UseKj = vocab.Kj;
                }
            );
            }
        }

        public ICommand KjJButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    // Reads the first entry of the reading-filtered list, which may be one the
                    // kanji filter kept out of JishoDatas.
                    var jisho = jishos.FirstOrDefault();
                    if (jisho != null) UseKj = jisho.kj;
                }
            );
            }
        }

        public ICommand KTButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    UseK = vocab.K;
                }
            );
            }
        }

        public ICommand KJButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    var jisho = jishos.FirstOrDefault();
                    if (jisho != null) UseK = jisho.k;
                }
            );
            }
        }

        public ICommand ETButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    UseEng = vocab.Eng;
                }
            );
            }
        }
        public ICommand EJButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    var jisho = jishos.FirstOrDefault();
                    if (jisho != null) UseEng = jisho.summary;
                }
            );
            }
        }

        public ICommand UseNoticeButtonHit
        {
            get
            {
                return new Command(() =>
                {
                    // Trim removes the leading space that appended tags carry. An empty or null
                    // Notice leaves SpecialNote unchanged.
                    if (!string.IsNullOrEmpty(Notice))
                        this.SpecialNote = Notice.Trim();
                }
            );
            }
        }
    }

}
