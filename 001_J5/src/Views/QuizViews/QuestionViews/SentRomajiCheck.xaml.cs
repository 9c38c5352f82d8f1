/*
 * Builds a Xamarin.Forms view for one sentence question, showing the English prompt and preparing
 * a hidden Japanese answer with audio. The constructor hides the special note buttons and lays out
 * the English labels. It then joins each word's display text into the answer and audio strings,
 * and lays out the Japanese labels without showing them. ShowAnswer later reveals whichever
 * Japanese layout was chosen and may play audio. Audio comes from per-sentence mp3 files when both
 * voice files exist, and otherwise from the joined audio text.
 */
using J5.Model;
using J5.Model.SQLEntities;
using J5.Views.CustomControls;
using J5.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews.QuestionViews
{
    [DesignTimeVisible(true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class Sent : ContentView
    {
        private SentData sentData;

        public Sent(SentData sentData)
        {
            InitializeComponent();
            this.sentData = sentData;
            SpecialNoteButton.IsVisible = false;
            SpecialNoteOverflowButton.IsVisible = false;
            SetEnglishLabels();
            // Both strings are built by the loop below, and SetJLabels reads answerSent, so it has
            // to run after the loop.
            answerSent = "";
            audioString = "";
            sentData.Ws.ForEach(o =>
            {
                // A word with an empty KJ adds KShow to the answer and any other word adds JShow,
                // while the audio text depends only on App.Native.
                if (string.IsNullOrEmpty(o.KJ))
                {
                    string space = "";
                    answerSent += space + o.KShow;
                }
                else
                {
                    answerSent += o.JShow;
                }

                audioString += App.Native ? o.JShow : o.KShow;
            });
            SetJLabels();
        }

        /// <summary>
        /// English text longer than 40 characters splits across two labels, and the Japanese answer
        /// splits above 20.
        /// </summary>
        private static int maxEngLength = 40;
        private static int maxJLength = 20;
        private string answerSent;
        private string audioString;
        /// <summary>
        /// Holds the layout SetJLabels picked, so ShowJLabel reveals the matching labels; it stays
        /// false for a one-line answer.
        /// </summary>
        private bool UsingTwoLineJLabels;

        private void SetEnglishLabels()
        {
            bool ShowTwoLines = false;
            int Split = 0;
            string EnglishLabels = sentData.S.e;
            // A semicolon forces the split at the first one's position, and every semicolon is
            // removed, so "Hi;there" becomes "Hi" over "there".
            if (EnglishLabels.Contains(";"))
            {
                ShowTwoLines = true;
                Split = EnglishLabels.IndexOf(";");
                EnglishLabels = EnglishLabels.Replace(";", "");
            }
            else if (EnglishLabels.Length > maxEngLength)
            {
                ShowTwoLines = true;
                // For a 45-character prompt the midpoint is 22, and the split may move a few
                // characters later to a comma or space.
                int floor = (int)(System.Math.Floor(EnglishLabels.Length / 2.0));
                Split = FindIdealSplitForEng(EnglishLabels, floor);
            }

            if (ShowTwoLines)
            {
                string EnglishLabelsTop = EnglishLabels.Substring(0, Split);
                string EnglishLabelsBottom = EnglishLabels.Substring(Split, EnglishLabels.Length - Split);
                EnglishLabelTop.LabelText = EnglishLabelsTop;
                EnglishLabelTop.KanjiFontName = App.EnglishFont;
                EnglishLabelTop.IsVisible = true;
                EnglishLabelBottom.LabelText = EnglishLabelsBottom;
                EnglishLabelBottom.KanjiFontName = App.EnglishFont;
                EnglishLabelBottom.IsVisible = true;
                EnglishLabelMain.IsVisible = false;
            }
            else
            {
                EnglishLabelMain.LabelText = EnglishLabels;
                EnglishLabelMain.KanjiFontName = App.EnglishFont;
                EnglishLabelMain.IsVisible = true;
                EnglishLabelTop.IsVisible = false;
                EnglishLabelBottom.IsVisible = false;
            }
        }

        private void SetJLabels()
        {
            // All three labels start hidden, so the answer stays concealed until ShowAnswer runs.
            JapaneseLabelMain.IsVisible = false;
            JapaneseLabelTop.IsVisible = false;
            JapaneseLabelBottom.IsVisible = false;
            if (answerSent.Length > maxJLength)
            {
                int floor = (int)(System.Math.Floor(answerSent.Length / 2.0));
                floor = FindIdealSplitForJ(answerSent, floor);
                string firstSentChunk = answerSent.Substring(0, floor);
                string secondSentChunk = answerSent.Substring(floor, answerSent.Length - floor);

                JapaneseLabelTop.LabelText = firstSentChunk;
                JapaneseLabelTop.KanjiFontName = App.KanjiFont;

                JapaneseLabelBottom.LabelText = secondSentChunk;
                JapaneseLabelBottom.KanjiFontName = App.KanjiFont;

                UsingTwoLineJLabels = true;
            }
            else
            {
                JapaneseLabelMain.LabelText = answerSent;
                JapaneseLabelMain.KanjiFontName = App.KanjiFont;
            }
        }

        /// <summary>
        /// Looks for a comma, then a space, at or after startIndex and accepts it only if it lies
        /// fewer than 5 characters past startIndex. It returns the index after it, so the delimiter
        /// ends the top line. With startIndex 20 and a comma at 23 it returns 24, and with no match
        /// it returns startIndex. The index &gt; 0 test rejects the -1 that IndexOf gives when
        /// nothing is found.
        /// </summary>
        private int FindIdealSplitForEng(string J, int startIndex)
        {
            int index = J.IndexOf(",", startIndex);
            if (index > 0 && index - startIndex < 5)
            {
                return index + 1;
            }

            index = J.IndexOf(" ", startIndex);
            if (index > 0 && index - startIndex < 5)
            {
                return index + 1;
            }

            return startIndex;
        }

        /// <summary>
        /// Works like FindIdealSplitForEng, but prefers a closing bracket and then an ideographic
        /// comma.
        /// </summary>
        private int FindIdealSplitForJ(string J, int startIndex)
        {
            int index = J.IndexOf("]", startIndex);
            if (index > 0 && index - startIndex < 5)
            {
                return index + 1;
            }

            index = J.IndexOf("、", startIndex);
            if (index > 0 && index - startIndex < 5)
            {
                return index + 1;
            }

            return startIndex;
        }

        private void ShowJLabel()
        {
            if (UsingTwoLineJLabels)
            {
                JapaneseLabelTop.IsVisible = true;
                JapaneseLabelBottom.IsVisible = true;
            }
            else
            {
                JapaneseLabelMain.IsVisible = true;
            }
        }

        public void ShowAnswer()
        {
            ShowJLabel();
            // A speed setting of zero or less reveals the answer without playing audio.
            if (DB.Settings.AUDIOSPEED > 0)
            {
                PlayAudio();
            }
        }

        public void PlayAudio()
        {
            if (SentHasAudio())
            {
                // A VOICEGENDER of 0 selects the male file and any other value selects the female
                // file.
                var gender = DB.Settings.VOICEGENDER == 0 ? "M" : "F";
                var filepath = $"Lvl{sentData.S.lvl}/s{sentData.S.id}_{gender}.mp3";
                App.AudioPlayer.PlayMp3(filepath);
            }
            else
            {
                App.AudioPlayer.Play(audioString);
            }
        }

        /// <summary>
        /// Both gender files must be playable, so a sentence with only one recording falls back to
        /// playing the text.
        /// </summary>
        private bool SentHasAudio()
        {
            return App.AudioPlayer.CanPlayMp3($"Lvl{sentData.S.lvl}/s{sentData.S.id}_M.mp3") &&
                App.AudioPlayer.CanPlayMp3($"Lvl{sentData.S.lvl}/s{sentData.S.id}_F.mp3");
        }
    }
}
