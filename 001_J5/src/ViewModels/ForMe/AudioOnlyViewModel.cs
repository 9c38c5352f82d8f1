/*
 * Plays a chosen level's words back to back, each as its own clip followed by a clip of its ENG
 * text. Levels load at construction; selecting one stops playback and gathers the words of all its
 * groups. Play attaches AudioFinished to the player, which drives the sequence clip by clip until
 * the list ends or Stop detaches it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Model.SQLEntities;
using J5.Utilities;
using Xamarin.Forms;

namespace J5.ViewModels.ForMe
{
    public class AudioOnlyViewModel : ViewModel
    {
        L selectedLevel;
        string statusString = "Select a level";
        List<W> words = new List<W>();
        /// <summary>
        /// Kept across Stop, so the next Play restarts the interrupted word; reset to 0 when a
        /// level loads or the list ends.
        /// </summary>
        int wordIndex;
        bool playing;
        /// <summary>
        /// Tells AudioFinished whether the ENG clip for the current word has started, so it plays
        /// it or moves on.
        /// </summary>
        bool englishPlayed;

        public AudioOnlyViewModel(INavigation navigation) : base(navigation)
        {
            LoadLevels().Forget();
        }

        public ObservableCollection<L> RowDatas { get; } = new ObservableCollection<L>();

        public L SelectedLevel
        {
            get => selectedLevel;
            set
            {
                // Loads only when Set reports true and the level is non-null, so clearing the
                // selection keeps the current list.
                if (Set(ref selectedLevel, value) && value != null)
                    LoadWords(value).Forget();
            }
        }

        public string StatusString { get => statusString; set => Set(ref statusString, value); }

        public string PlayButtonText => playing ? "Stop" : "Play";

        public ICommand PlayButtonHit => new Command(() =>
        {
            if (playing)
            {
                Stop();
                return;
            }
            if (words.Count == 0)
                return;

            playing = true;
            RaisePropertyChanged(nameof(PlayButtonText));
            // Attached only on the not-playing path; a second handler would advance two words per
            // finished clip.
            App.AudioPlayer.audioFinished += AudioFinished;
            PlayWord();
        });

        async Task LoadLevels()
        {
            var levels = await DB.GetAllLevels().ConfigureAwait(false);
            Device.BeginInvokeOnMainThread(() => levels.ForEach(o => RowDatas.Add(o)));
        }

        async Task LoadWords(L level)
        {
            // Detaches playback before the list is replaced, so no finish event indexes into the
            // old list.
            Stop();
            var levelWords = new List<W>();
            foreach (var group in await DB.GetGroupsForLevelPk(level.pk).ConfigureAwait(false))
            {
                levelWords.AddRange(await DB.GetWords(group.pk).ConfigureAwait(false));
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                words = levelWords;
                wordIndex = 0;
                StatusString = $"{level.title}: {words.Count} words";
            });
        }

        void AudioFinished(object sender, EventArgs e)
        {
            if (!englishPlayed)
            {
                englishPlayed = true;
                App.AudioPlayer.PlayEng(words[wordIndex].ENG);
                return;
            }

            wordIndex++;
            PlayWord();
        }

        void PlayWord()
        {
            // Past the last word: stop, rewind so the next Play starts at the first word, and show
            // Done.
            if (wordIndex >= words.Count)
            {
                Stop();
                wordIndex = 0;
                StatusString = "Done";
                return;
            }

            englishPlayed = false;
            // 1-based position, e.g. "3 / 22  " followed by the word's KjShow.
            StatusString = $"{wordIndex + 1} / {words.Count}  {words[wordIndex].KjShow}";
            App.AudioPlayer.Play(words[wordIndex]);
        }

        void Stop()
        {
            // Only detaches the handler and clears the flag; a clip still playing ends without
            // advancing.
            App.AudioPlayer.audioFinished -= AudioFinished;
            playing = false;
            RaisePropertyChanged(nameof(PlayButtonText));
        }
    }
}
