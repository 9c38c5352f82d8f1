/*
 * Builds a list of lesson rows for one level and one mode, and shows them on a page: gray lesson
 * headers, white or lavender word rows, and orange or red warning rows. The page only creates
 * LessonBuilderLessonListViewModel and binds to it. The view model's constructor calls
 * GenerateLessons, which blocks on server and database calls and fills RowDatas before the
 * constructor returns. In the two modes that use old data, server words whose kanji are all known
 * by this level are placed in kanji order, four per lesson, and then checked for duplicates and
 * missing data. Selecting a word row pushes LessonBuilderVocabEditPage for it, and ShowNext opens
 * the word after the one last opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Input;
using J5.ViewModels;
using System.Net.Http;
using System.Collections.Concurrent;
using J5.Helpers;
using J5.ForMe.Helpers;

namespace J5.ForMe
{
    /// <summary>
    /// Chooses which branch of GenerateKanjiLessons fills RowDatas.
    /// </summary>
    public enum LessonBuilderLessonListMode
    {
        /// <summary>
        /// Only lists words that still need data filled in; no lessons are built.
        /// </summary>
        WordsWithMissingDataList,
        /// <summary>
        /// Only lists words whose dictionary entry disagrees with their special type; no lessons
        /// are built.
        /// </summary>
        LessonFinalCheckCurrentData,
        /// <summary>
        /// Builds the lessons, filling gaps from the OldKj lessons, and shows every warning as a
        /// row at the top.
        /// </summary>
        LessonFinalCheckWithOldData,
        /// <summary>
        /// Builds the lessons like the old-data mode, but drops rows flagged for new kanji in
        /// multi-kanji words, renumbers the lessons and adds no warning rows.
        /// </summary>
        LessonFinalCheckWithCheatData
    }

    public partial class LessonBuilderLessonListPage : ContentPage
    {
        private LessonBuilderLessonListViewModel viewModel;

        /// <summary>
        /// Mode and level go straight to the view model, which builds every row synchronously, so
        /// this constructor does not return until the server and database loads finish.
        /// </summary>
        public LessonBuilderLessonListPage(LessonBuilderLessonListMode mode, int level)
        {
            Device.OnPlatform(iOS: () =>
            {
                 this.On<Xamarin.Forms.PlatformConfiguration.iOS>().SetUseSafeArea(true);
            });

            InitializeComponent();

            // Navigation is handed over so the view model can push the edit page itself.
            viewModel = new LessonBuilderLessonListViewModel(Navigation, mode, level);

            BindingContext = viewModel;
        }
    }

    /// <summary>
    /// Holds the rows the page binds to and the selection state used to open and step through the
    /// edit page; rows are built once, in the constructor.
    /// </summary>
    public class LessonBuilderLessonListViewModel : ViewModel
    {
        /// <summary>
        /// Index into RowDatas of the row last opened for editing; ShowNext moves forward from it.
        /// </summary>
        private int selectedRowIndex;
        private LessonBuilderLessonListRowData selectedRow;
        /// <summary>
        /// Flat list that mixes header and warning rows (Vocab null) with word rows (Vocab set);
        /// the code tells them apart by Vocab alone.
        /// </summary>
        public ObservableCollection<LessonBuilderLessonListRowData> RowDatas { get; } = new ObservableCollection<LessonBuilderLessonListRowData>();

        /// <summary>
        /// Returns the character of the first vocab whose kanji-only form is exactly one character
        /// long, and once one is found singleFound makes the ForEach skip the rest. If none
        /// qualifies, it returns the first character of the first vocab's kanji-only form. Example:
        /// with kanji-only forms of length 2, 1 and 1, the second vocab's character is returned.
        /// </summary>
        private static string CircleIconChar(List<WebModels.Vocab> vocabs)
        {
            bool singleFound = false;
            string iconChar = "";
            vocabs.ForEach(o =>
            {
                if (!singleFound)
                {
                    var kj = KanaHelper.StringWithoutKanas(o.KjAppKj);
                    if (kj.Length == 1)
                    {
                        singleFound = true;
                        iconChar = kj;
                    }
                }
            });

            if (!singleFound)
            {
                var kj = KanaHelper.StringWithoutKanas(vocabs[0].KjAppKj);
                iconChar = kj.Substring(0, 1);
            }

            return iconChar;
        }

        /// <summary>
        /// Builds a new Command on each read. The level maps to lessonId as 5 to 1, 4 to 2, 3 to 3,
        /// 2 to 4 and 1 to 5, and any other level leaves it 0.
        /// </summary>
        public ICommand SaveButtonHit
        {
            get
            {
                return new Command(async () =>
                {
                    int lessonId = 0;

                    if (level == 5)
                    {
                        lessonId = 1;
                    }
                    if (level == 4)
                    {
                        lessonId = 2;
                    }
                    if (level == 3)
                    {
                        lessonId = 3;
                    }
                    if (level == 2)
                    {
                        lessonId = 4;
                    }
                    if (level == 1)
                    {
                        lessonId = 5;
                    }

                    if (level == 5 || level == 4 || level == 3 || level == 2 || level == 1)
                    {
                    }
                });
            }
        }

        /// <summary>
        /// The PropertyChanged handler attached in the constructor watches for this property's name
        /// to open the edit page.
        /// </summary>
        public LessonBuilderLessonListRowData SelectedRow
        {
            get => selectedRow;
            set
            {
                Set(ref selectedRow, value);
            }
        }

        private string wordCount = "";
        /// <summary>
        /// Count shown for the listed words; only the missing-data and current-data modes set it.
        /// </summary>
        public string WordCount
        {
            get => wordCount;
            set
            {
                Set(ref wordCount, value);
            }
        }


        private bool allowShowNext;

        /// <summary>
        /// Level 1 to 5 that the list is built for. Levels numerically above it are treated as
        /// earlier ones, whose kanji and words count as already learned.
        /// </summary>
        private int level;
        private LessonBuilderLessonListMode mode;
        public LessonBuilderLessonListViewModel(INavigation navigation, LessonBuilderLessonListMode mode, int level) : base(navigation)
        {
            this.mode = mode;
            this.level = level;

            // Every property change is forwarded to ViewModel_PropertyChanged, which acts only on
            // SelectedRow.
            this.PropertyChanged += async (s, e) => await ViewModel_PropertyChanged(s, e).ConfigureAwait(false);

            // Runs the whole build on this thread; each server and database call inside it is
            // waited on synchronously.
            GenerateLessons();
        }

      
        /// <summary>
        /// Ignores header and warning rows (Vocab null), so selecting one does nothing and it stays
        /// selected. For a word row it stores the row's index for ShowNext, pushes the edit page
        /// without animation and then sets SelectedRow back to null so the same row can be picked
        /// again. Any change event from that reset stops at the null check.
        /// </summary>
        private async Task ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SelectedRow))
            {
                if (SelectedRow != null)
                {
                    if (SelectedRow.Vocab != null)
                    {
                        selectedRowIndex = RowDatas.IndexOf(SelectedRow);

                        // The selection is cleared only after the push has finished.
                        await Navigation.PushAsync(new LessonBuilderVocabEditPage(this, SelectedRow.Vocab), false).ConfigureAwait(false);

                        SelectedRow = null;
                    }
                }
            }
        }

        /// <summary>
        /// Advances selectedRowIndex and, when at least one row follows the new index, opens that
        /// row, stepping over one header if the row has no Vocab. Example: with 10 rows and index
        /// 4, the index becomes 5; since 10 &gt; 6, row 5 is opened, or row 6 if row 5 is a lesson
        /// header. The updated index carries over to the next call.
        /// </summary>
        public async Task ShowNext()
        {
            selectedRowIndex++;
            if (RowDatas.Count > selectedRowIndex + 1)
            {
                var currentRow = RowDatas[selectedRowIndex];
                if (currentRow.Vocab == null)
                {
                    selectedRowIndex++;
                    currentRow = RowDatas[selectedRowIndex];
                }

                // The push is posted to the main thread, and ShowNext returns without waiting for
                // it.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Navigation.PushAsync(new LessonBuilderVocabEditPage(this, currentRow.Vocab), false).ConfigureAwait(false);
                });
            }

        }

        /// <summary>
        /// kanjiApp starts true and nothing here changes it, so this always builds kanji lessons.
        /// </summary>
        private void GenerateLessons()
        {
            if (kanjiApp)
            {
                GenerateKanjiLessons();
            }
        }

        private bool kanjiApp = true;
        /// <summary>
        /// Kanji counted as known while words are being assigned; it starts with all earlier
        /// levels' kanji and gains one level entry per step.
        /// </summary>
        private string learnedKanji = "";
        /// <summary>
        /// Words placed in lessons, in final order. The row loop drains it, and it is then refilled
        /// from a saved copy.
        /// </summary>
        private List<WebModels.Vocab> usedWords = new List<WebModels.Vocab>();
        /// <summary>
        /// Joins the kanji lists of this level and the earlier levels, loads all server vocab, then
        /// fills RowDatas according to mode. The two old-data modes give each kanji of this level,
        /// in list order, the unused words whose kanji are all learned by then, split them into
        /// four-word lessons and add warning rows. The other two modes only list vocab that needs
        /// attention.
        /// </summary>
        private void GenerateKanjiLessons()
        {
            var allWordsForLevel = JLPTKanjiLists.GetOrderedList(level);

            string previousLevelKanji = "";
            // Levels level+1 to 5 are the earlier ones; for level 3 this joins the lists of levels
            // 4 and 5 into one string.
            for (int i = level + 1; i <= 5; i++)
            {
                var prevLessonKanji = JLPTKanjiLists.GetOrderedList(i);
                string kjsToAdd = "";
                prevLessonKanji.ForEach(o =>
                {
                    kjsToAdd += o;
                });
                previousLevelKanji += kjsToAdd;
            }

            string kanjiListString = "";
            // Keeps only the entries not already in the earlier-level string, tested by substring
            // containment on that joined string.
            allWordsForLevel.ForEach(o =>
            {
                if (!previousLevelKanji.Contains(o))
                {
                    kanjiListString += o;
                }
            });

            App.Output($"kanji for this level: {kanjiListString.Length}");

            // The kanji a word may use: this level's new ones plus all earlier ones.
            string previousLevelAndCurrentLevelKanji = kanjiListString + previousLevelKanji;

            App.Output($"all kanji: {kanjiListString.Length}");

            // Waits for the server; a null result becomes an empty list, so the loops below run
            // over nothing.
            var vocabsFromServer = J5.Server.ServerHelper.GetAll().ConfigureAwait(false).GetAwaiter().GetResult() ?? new List<WebModels.Vocab>();

            var oldVocabsFromServer = new List<WebModels.Vocab>();
            var oldVocabsFromServerAboveLevel = new List<WebModels.Vocab>();

            // Old lessons are loaded only for the two modes that use them. Levels from this one up
            // to 5 go into oldVocabsFromServer as a second source of words. Levels below this one
            // go into oldVocabsFromServerAboveLevel, which is searched only for an exact
            // single-kanji match. Each converted Vocab gets the page's level, not i, as its first
            // argument.
            if (mode == LessonBuilderLessonListMode.LessonFinalCheckWithOldData || mode == LessonBuilderLessonListMode.LessonFinalCheckWithCheatData)
            {
                for (int i = 5; i >= 1; i--)
                {
                    var lessons = J5.Server.ServerHelper.GetAllForAppAndLevel("OldKj", i).GetAwaiter().GetResult() ?? new List<WebModels.Lesson>();
                    if (i >= level)
                    {
                        lessons.ForEach(o =>
                        {
                            oldVocabsFromServer.Add(new WebModels.Vocab(level, 0, 0, o.Kj, o.K, o.Eng, "", "", "", "", "", 0, 1, o.Kj, o.K, o.Eng, o.Note));
                        });
                    }
                    else
                    {
                        lessons.ForEach(o =>
                        {
                            oldVocabsFromServerAboveLevel.Add(new WebModels.Vocab(level, 0, 0, o.Kj, o.K, o.Eng, "", "", "", "", "", 0, 1, o.Kj, o.K, o.Eng, o.Note));
                        });
                    }
                }
            }

            // Only the two old-data modes reach this branch; the other two values are handled
            // further down.
            if (this.mode != LessonBuilderLessonListMode.WordsWithMissingDataList &&
                this.mode != LessonBuilderLessonListMode.LessonFinalCheckCurrentData)
            {
                int wordsFromJ5DataCount = 0;
                int wordsFromJ3DataCount = 0;

                List<J5.Model.SQLEntities.W> wordsFromPreviousLessons = new List<J5.Model.SQLEntities.W>();
                // Words already stored in the local database for earlier levels; a server word
                // matching one of them is left out.
                for (int i = level + 1; i <= 5; i++)
                {
                    var temp = DB.GetAllWordsForJLPTLevel(i).GetAwaiter().GetResult();
                    wordsFromPreviousLessons.AddRange(temp);
                  
                }

                List<WebModels.Vocab> vocabsWithKanjiInLevelOrPrevLevel = new List<WebModels.Vocab>();
                // A server word is kept when its JlptLevel is at least level, its KjAppKj is
                // neither empty nor kana-only, every kanji in it is allowed, and it is neither
                // excluded nor marked DuplicateFromPreviousLevel. It must also match no
                // earlier-level word on KJ and K. That match counts only when the word's own
                // KjAppLvl is set, so a word without it is never treated as already learned.
                vocabsFromServer.ForEach(o =>
                {
                    bool allKanjiInLevelOrBefore = true;
                    if (o.JlptLevel < level || string.IsNullOrEmpty(o.KjAppKj) || KanaHelper.IsKanaOnlyWord(o.KjAppKj))
                    {
                        allKanjiInLevelOrBefore = false;
                        // return leaves only this lambda, which moves on to the next word.
                        return;
                    }
    
                    var kjList = KanaHelper.StringWithoutKanas(o.KjAppKj);
                    kjList.ToList().ForEach(p =>
                    {
                        if (!previousLevelAndCurrentLevelKanji.Contains(p))
                        {
                            allKanjiInLevelOrBefore = false;
                        }
                    });

                    if (allKanjiInLevelOrBefore)
                    {
                        if (!o.KjAppExclude)
                        {
                            if (!o.DuplicateFromPreviousLevel)
                            {
                                var foundAlreadyLearned = wordsFromPreviousLessons.Where(p => p.KJ == o.KjAppKj && p.K == o.KjAppK && o.KjAppLvl != null).FirstOrDefault();
                                if (foundAlreadyLearned == null)
                                {
                                    vocabsWithKanjiInLevelOrPrevLevel.Add(o);
                                }
                            }
                        }
                    }
                });

                // Same filter as above, applied to the words from the old lessons.
                List<WebModels.Vocab> oldVocabsWithKanjiInLevelOrPrevLevel = new List<WebModels.Vocab>();
                if (mode == LessonBuilderLessonListMode.LessonFinalCheckWithOldData || mode == LessonBuilderLessonListMode.LessonFinalCheckWithCheatData)
                {
                    oldVocabsFromServer.ForEach(o =>
                    {
                        bool allKanjiInLevelOrBefore = true;
                        if (o.JlptLevel < level || string.IsNullOrEmpty(o.KjAppKj) || KanaHelper.IsKanaOnlyWord(o.KjAppKj))
                        {
                            allKanjiInLevelOrBefore = false;
                            return;
                        }

                        var kjList = KanaHelper.StringWithoutKanas(o.KjAppKj);
                        kjList.ToList().ForEach(p =>
                        {
                            if (!previousLevelAndCurrentLevelKanji.Contains(p))
                            {
                                allKanjiInLevelOrBefore = false;
                            }
                        });

                        if (allKanjiInLevelOrBefore)
                        {
                            if (!o.KjAppExclude)
                            {
                                if (!o.DuplicateFromPreviousLevel)
                                {
                                    var foundAlreadyLearned = wordsFromPreviousLessons.Where(p => p.KJ == o.KjAppKj && p.K == o.KjAppK && o.KjAppLvl != null).FirstOrDefault();
                                    if (foundAlreadyLearned == null)
                                    {
                                        oldVocabsWithKanjiInLevelOrPrevLevel.Add(o);
                                    }
                                }
                            }
                        }
                    });
                }

                List<WebModels.Vocab> unusedWords = new List<WebModels.Vocab>();
                List<WebModels.Vocab> unusedOldWords = new List<WebModels.Vocab>();

                vocabsWithKanjiInLevelOrPrevLevel.ForEach(o =>
                {
                    unusedWords.Add(o);
                });

                if (mode == LessonBuilderLessonListMode.LessonFinalCheckWithOldData || mode == LessonBuilderLessonListMode.LessonFinalCheckWithCheatData)
                {
                    oldVocabsWithKanjiInLevelOrPrevLevel.ForEach(o =>
                    {
                        unusedOldWords.Add(o);
                    });
                }

                // Because learnedKanji grows one entry per step, a word is placed only once every
                // kanji in it has come up in this level's order or in an earlier level.
                learnedKanji += previousLevelKanji;
                // Each word lands under the first kanji at which all its kanji are learned.
                // Example: with order A then B, a word AB contains A but is skipped there because
                // B is not learned yet, and it is placed when B is reached.
                allWordsForLevel.ToList().ForEach(o =>
                {
                    learnedKanji += o;
                    List<WebModels.Vocab> wordsToUse = new List<WebModels.Vocab>();
                    bool wordsFoundForThisKj = false;
                    bool singleKjFoundForThisKj = false;

                    // ToList iterates over a copy, which lets the loop remove words from
                    // unusedWords as it places them.
                    unusedWords.Where(a => a.KjAppKj.Contains(o)).ToList().ForEach(p =>
                    {
                        bool allKanjisLearned = true;
                        var kjList = KanaHelper.StringWithoutKanas(p.KjAppKj).ToList();

                        kjList.ForEach(q =>
                        {
                            if (!learnedKanji.Contains(q))
                            {
                                allKanjisLearned = false;
                            }
                        });

                        if (allKanjisLearned)
                        {
                            if (KanaHelper.IsSingleKjWord(p.KjAppKj))
                            {
                                singleKjFoundForThisKj = true;
                            }
                            wordsFoundForThisKj = true;
                            wordsToUse.Add(p);
                            wordsFromJ5DataCount++;
                            // Removing the word means no later kanji can place it a second time.
                            unusedWords.Remove(p);
                        }
                    });

                    // Only add j3 words if a single kj is not already tagged in j5 words or if there are NO j5 words at all.
                    // (If there are no j5 words or single kj added here, words from previous levels will be added later)
                    if (!wordsFoundForThisKj || !singleKjFoundForThisKj)
                    {
                        if (mode == LessonBuilderLessonListMode.LessonFinalCheckWithOldData || mode == LessonBuilderLessonListMode.LessonFinalCheckWithCheatData)
                        {
                            // Starts from whether a current single-kanji word already exists. An
                            // old word is added when it is single-kanji itself or when no current
                            // word was found at all. So when current words exist but none has a
                            // single kanji, only old single-kanji words are added.
                            bool singleKjFound = singleKjFoundForThisKj;
                            unusedOldWords.Where(a => a.KjAppKj.Contains(o)).ToList().ForEach(p =>
                            {
                                bool allKanjisLearned = true;
                                var kjList = KanaHelper.StringWithoutKanas(p.KjAppKj).ToList();

                                kjList.ForEach(q =>
                                {
                                    if (!learnedKanji.Contains(q))
                                    {
                                        allKanjisLearned = false;
                                    }
                                });

                                if (allKanjisLearned)
                                {
                                    bool singleKjFoundNow = KanaHelper.IsSingleKjWord(p.KjAppKj);
                                    if (singleKjFoundNow || wordsFoundForThisKj == false)
                                    {
                                        wordsToUse.Add(p);
                                        wordsFromJ3DataCount++;
                                        unusedOldWords.Remove(p);
                                    }
                                    singleKjFound = singleKjFound || singleKjFoundNow;
                                }
                            });

                            // If there is still no single-kanji word, every lower-level old word
                            // whose kanji-only form is exactly this kanji is added; it stays in
                            // its source list.
                            if (!singleKjFound)
                            {
                                oldVocabsFromServerAboveLevel.ForEach(t =>
                                {
                                    if (KanaHelper.StringWithoutKanas(t.KjAppKj) == o)
                                    {
                                        wordsToUse.Add(t);
                                    }
                                });
                            }

                        }

                    }

                    // Each OrderBy re-sorts the whole list, and LINQ's OrderBy is stable, so the
                    // last key decides first. Words are ordered by kanji-only length, ties by full
                    // KjAppKj length, then by KjAppSpecialType, which puts a one-kanji word ahead
                    // of two-kanji words for the same kanji.
                    wordsToUse = wordsToUse.OrderBy(q => q.KjAppSpecialType).ToList().OrderBy(q => q.KjAppKj.Length).ToList().OrderBy(q => KanaHelper.StringWithoutKanas(q.KjAppKj).Length).ToList();
                    wordsToUse.ForEach(q =>
                    {
                        usedWords.Add(q);
                    });
                });


                List<WebModels.Vocab> unusedWordsWithPreviousLevelKjToAdd = new List<WebModels.Vocab>();
                // Unused words of exactly this level whose kanji-only form gets a MaxLevelForKj
                // above level are appended after all the per-kanji words.
                unusedWords.Where(o => o.JlptLevel == level).ToList().ForEach(o =>
                {
                    if (JLPTKanjiLists.MaxLevelForKj(KanaHelper.StringWithoutKanas(o.KjAppKj)) > level)
                    {
                        unusedWordsWithPreviousLevelKjToAdd.Add(o);
                    }
                });


                // Picks a random index and removes that word until the list is empty, so each such
                // word is added once, in random order.
                var random = new Random();
                while (unusedWordsWithPreviousLevelKjToAdd.Count() > 0)
                {
                    var index = random.Next(unusedWordsWithPreviousLevelKjToAdd.Count());
                    usedWords.Add(unusedWordsWithPreviousLevelKjToAdd[index]);
                    unusedWordsWithPreviousLevelKjToAdd.RemoveAt(index);
                }

                // The sort is stable, so words with equal KjAppAppendix keep the per-kanji order
                // built above.
                usedWords = usedWords.OrderBy(o => o.KjAppAppendix).ToList();
                // The copy is kept because the row loop below empties usedWords.
                List<WebModels.Vocab> usedWordsSave = new List<WebModels.Vocab>();
                usedWords.ForEach(o =>
                {
                    usedWordsSave.Add(o);
                });

                int lessonNum = 1;
                int wordCount = 0;
                List<string> warningsToAddAsRowsLater = new List<string>();

                RowDatas.Add(new LessonBuilderLessonListRowData($"Lesson 1", null, Color.Gray));

                // A new gray header starts every four words; 9 words give Lesson 1 and Lesson 2
                // with four words each and Lesson 3 with one.
                while (usedWords.Any())
                {
                    if (wordCount == 4)
                    {
                        lessonNum++;
                        wordCount = 0;
                        RowDatas.Add(new LessonBuilderLessonListRowData($"Lesson {lessonNum}", null, Color.Gray));
                    }

                    var current = usedWords.First();
                    usedWords.RemoveAt(0);

                    if (!string.IsNullOrEmpty(current.KjAppKj))
                    {
                        // Word titles start with two spaces, so they never start with Lesson,
                        // which the cheat-mode renumbering relies on.
                        var item = new LessonBuilderLessonListRowData("  " + current.KjAppKj + " - " + current.KjAppK + " - " + current.KjAppEng, current, Color.White);
                        RowDatas.Add(item);
                    }
                    else
                    {
                        // Without a KjAppKj the title falls back to Kj, K and Eng, and the word is
                        // also added to the warning list.
                        var item = new LessonBuilderLessonListRowData("  " + current.Kj + " - " + current.K + " - " + current.Eng, current, Color.White);
                        RowDatas.Add(item);

                        warningsToAddAsRowsLater.Add("No KjAppKj - " + current.Kj);
                        item.Warning += "No KjAppKj";
                    }

                    wordCount++;
                }                    

                // Checks that each level entry has some word row whose kanji-only form equals it;
                // each missing one becomes an orange row at the top. Reversing first and then
                // inserting each at index 0 keeps them in list order.
                if (this.mode != LessonBuilderLessonListMode.LessonFinalCheckWithCheatData)
                {
                    List<string> noSingleKjWordErrors = new List<string>();

                    allWordsForLevel.ForEach(o =>
                    {
                        bool found = false;
                        RowDatas.ForEach(p =>
                        {
                            if (p.Vocab != null && KanaHelper.StringWithoutKanas(p.Vocab.KjAppKj) == o)
                            {
                                found = true;
                            }
                        });
                        if (!found)
                        {
                            noSingleKjWordErrors.Add(o + " Does not have singleKj");
                            App.Output(o);
                        }
                    });

                    noSingleKjWordErrors.Reverse();
                    noSingleKjWordErrors.ForEach(o =>
                    {
                        RowDatas.Insert(0, new LessonBuilderLessonListRowData(o, null, Color.Orange));
                    });
                }

                // Rows whose vocab has no JishoKj either get a warning, when JishoID is not set,
                // or have JishoKj copied from the dictionary entry fetched by id. In the second
                // case the vocab is saved back to the server, with one blocking call per row.
                RowDatas.Where(o => o.Vocab != null && o.Vocab.JishoKj == null).ToList().ForEach(o =>
                {
                    if (o.Vocab.JishoID == null)
                    {
                        warningsToAddAsRowsLater.Add("Jisho not set - " + o.Vocab.Kj + " | " + o.Vocab.K);
                        o.Warning = "Jisho not set";

                        return;
                    }

                    var jisho = J5.Server.ServerHelper.GetJishoWithId(o.Vocab.JishoID.Value).GetAwaiter().GetResult();
                    if (jisho != null)
                    {
                        o.Vocab.JishoKj = jisho.kj;
                        J5.Server.ServerHelper.AddOrUpdateVocab(o.Vocab).GetAwaiter().GetResult();
                    }
                });


                // The key is KjAppKj;KjAppK. The first row with a key passes, and every later row
                // with the same key is flagged Duplicate, with a query printed for looking it up.
                var unids = new List<string>();

                RowDatas.Where(o => o.Vocab != null).ToList().ForEach(o =>
                {
                    string unid = o.Vocab.KjAppKj + ";" + o.Vocab.KjAppK;

                    if (unids.Contains(unid))
                    {
                        warningsToAddAsRowsLater.Add("Duplicate UNID -" + o.Vocab.KjAppKj + ";" + o.Vocab.KjAppK);
                        App.Output("Select from Vocab where KjAppKj = '" + o.Vocab.KjAppKj + "' and KjAppK = '" + o.Vocab.KjAppK + "';");
                        o.Warning = "Duplicate";
                    }
                    else
                    {
                        unids.Add(unid);
                    }
                });

                // Flags a word whose KjAppEng equals the ENG of an earlier-level database word, or
                // the KjAppEng of an earlier row in this list. When both match, the second warning
                // replaces the first on the row, but both go into the warning list.
                var previousWordsInLevel = new List<WebModels.Vocab>();
                RowDatas.Where(o => o.Vocab != null).ToList().ForEach(o =>
                {
                    var dupEng1 = wordsFromPreviousLessons.Where(oo => oo.ENG == o.Vocab.KjAppEng).FirstOrDefault();
                    if (dupEng1 != null)
                    {
                        warningsToAddAsRowsLater.Add("Dup Eng " + o.Vocab.KjAppKj + "-" + o.Vocab.KjAppK + " with " + dupEng1.KJ + "-" + dupEng1.K + "-" + dupEng1.ENG);
                        o.Warning = "Duplicate English with " + dupEng1.KJ + "-" + dupEng1.K + "-" + dupEng1.ENG;
                    }

                    var dupEng2 = previousWordsInLevel.Where(oo => oo.KjAppEng == o.Vocab.KjAppEng).FirstOrDefault();
                    if (dupEng2 != null)
                    {
                        warningsToAddAsRowsLater.Add("Dup Eng " + o.Vocab.KjAppKj + "-" + o.Vocab.KjAppK + " with " + dupEng2.KjAppKj + "-" + dupEng2.KjAppK + "-" + dupEng2.KjAppEng);
                        o.Warning = "Duplicate English with " + dupEng2.KjAppKj + "-" + dupEng2.KjAppK + "-" + dupEng2.KjAppEng;
                    }

                    previousWordsInLevel.Add(o.Vocab);
                });


                // Walks the rows in lesson order and tracks the kanji first seen in this list.
                // newKj ends up as the last kanji in the word that is neither seen yet nor from an
                // earlier level. If that word has more than one kanji, it is flagged and kept in
                // rowDatasWithErrors.
                List<LessonBuilderLessonListRowData> rowDatasWithErrors = new List<LessonBuilderLessonListRowData>();
                string learnedKj = "";
                RowDatas.Where(o => o.Vocab != null).ToList().ForEach(o =>
                {
                    // Assignments to Warning here replace whatever was set on the row before, so
                    // the row shows only the last problem found.
                    if (string.IsNullOrEmpty(o.Vocab.KjAppEng))
                    {
                        warningsToAddAsRowsLater.Add("English not set " + o.Vocab.KjAppKj + " | " + o.Vocab.Kj);
                        o.Warning = "English not set";
                    }

                    if (o.Vocab.KjAppKj != null)
                    {
                        var kj = KanaHelper.StringWithoutKanas(o.Vocab.KjAppKj);
                        string newKj = "";

                        kj.ToList().ForEach(k =>
                        {
                            if (!learnedKj.Contains(k.ToString()) && !previousLevelKanji.Contains(k.ToString()))
                            {
                                newKj = k.ToString();
                            }
                        });
                        if (newKj != "")
                        {
                            if (kj.Length != 1)
                            {
                                o.Warning = newKj + " not in single Kj Word";
                                rowDatasWithErrors.Add(o);
                            }

                            // Only newKj is marked as learned, so in a word with two unseen kanji
                            // the earlier one stays unseen and can be reported again at a later
                            // row.
                            learnedKj += newKj;
                        }
                    }
                });


                // Removes the flagged rows and rebuilds the headers. Old headers are dropped, and
                // wordCount starts at 4 so the first word opens Lesson 1; after that, every fourth
                // word starts the next lesson.
                if (mode == LessonBuilderLessonListMode.LessonFinalCheckWithCheatData)
                {
                    rowDatasWithErrors.ForEach(o =>
                    {
                        RowDatas.Remove(o);
                    });

                    var newRowDatas = new List<LessonBuilderLessonListRowData>();
                    lessonNum = 1;
                    wordCount = 4;
                    RowDatas.ForEach(o =>
                    {
                        if (!o.Title.StartsWith("Lesson"))
                        {
                            if (wordCount == 4)
                            {
                                wordCount = 0;
                                newRowDatas.Add(new LessonBuilderLessonListRowData($"Lesson {lessonNum}", null, Color.Gray));
                                lessonNum++;
                            }
                            newRowDatas.Add(o);
                            wordCount++;
                        }
                    });
                    RowDatas.Clear();
                    newRowDatas.ForEach(o =>
                    {
                        RowDatas.Add(o);
                    });
                }
                else
                {
                    // Red warning rows are inserted at increasing indexes, so they stay in the
                    // order found and sit above the orange rows.
                    int count = 0;
                    warningsToAddAsRowsLater.ForEach(o =>
                    {
                        var item = new LessonBuilderLessonListRowData(o, null, FlatRed);
                        RowDatas.Insert(count, item);
                        count++;
                    });
                }

                // The row loop always leaves usedWords empty, so this puts the full ordered word
                // list back into the field.
                if (usedWords.Count == 0)
                {
                    usedWordsSave.ForEach(o =>
                    {
                        usedWords.Add(o);
                    });
                }

                // StatusChanged is called for every row on the main thread, after all Warning
                // values are final.
                Device.BeginInvokeOnMainThread(() =>
                {
                    RowDatas.ForEach(o =>
                    {
                        o.StatusChanged();
                    });
                });

                App.Output("===============================================================================");
                App.Output($"j5 words: {wordsFromJ5DataCount}    j3 words: {wordsFromJ3DataCount}");
                App.Output("===============================================================================");

            }
            else if (mode == LessonBuilderLessonListMode.WordsWithMissingDataList)
            {
                // Keeps server words that are neither excluded nor DuplicateFromPreviousLevel and
                // have KjAppKj, KjAppK or KjAppEng null; their titles use Kj, K and Eng.
                var vocabsMissingData = vocabsFromServer.Where(o => !o.KjAppExclude && !o.DuplicateFromPreviousLevel && (o.KjAppKj == null || o.KjAppK == null || o.KjAppEng == null)).ToList();

                vocabsMissingData.ForEach(o =>
                {
                    var item = new LessonBuilderLessonListRowData("  " + o.Kj + " - " + o.K + " - " + o.Eng, o, Color.Lavender);
                    RowDatas.Add(item);
                });

                Device.BeginInvokeOnMainThread(() =>
                {
                    // Rows were added directly, but the count is posted to the main thread.
                    WordCount = vocabsMissingData.Count.ToString();
                });

                allowShowNext = true;
            }
            else if (mode == LessonBuilderLessonListMode.LessonFinalCheckCurrentData)
            {
                // Matches each non-excluded vocab to a dictionary entry by id. It is listed when
                // that entry's summary contains keiyodoshi and its KjAppSpecialType has no な; a
                // vocab with no matching entry is skipped.
                var jishos = J5.Server.ServerHelper.GetAllJisho().ConfigureAwait(false).GetAwaiter().GetResult() ?? new List<WebModels.Jisho>();
                List<WebModels.Vocab> filteredList = new List<WebModels.Vocab>();
                vocabsFromServer.Where(o => !o.KjAppExclude).ToList().ForEach(o =>
                {

                    var j = jishos.Where(p => (long)p.id == o.JishoID).FirstOrDefault();
                    if (j != null && j.summary.Contains("keiyodoshi") && !o.KjAppSpecialType.Contains("な"))
                    {
                        filteredList.Add(o);
                    }

                });
                filteredList.ToList().ForEach(o =>
                {
                    var item = new LessonBuilderLessonListRowData("  " + o.Kj + " - " + o.K + " - " + o.Eng, o, Color.Lavender);
                    RowDatas.Add(item);
                });

                Device.BeginInvokeOnMainThread(() =>
                {
                    WordCount = filteredList.Count.ToString();
                });

                allowShowNext = true;
            }
        }
    }
}
