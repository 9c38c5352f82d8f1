/*
 * Builds one quiz question view for the entry w, in either self-check or multiple-choice form,
 * chosen once in the constructor. The constructor hides all three question grids, then the
 * matching init method fills the labels and reveals one grid. Answer labels start hidden, and the
 * host later reveals them through the public Show methods. The showingKjOnly field links
 * self-check setup to ShowSelfGradeEAnswer. Both forms share a note area whose buttons depend on
 * SUBTYPE and UsageInfo.
 */
using J5.Helpers;
using J5.Model.SQLEntities;
using J5.ViewModels;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace J5.Views.QuizViews.QuestionViews
{

    [DesignTimeVisible(true)]
    public partial class Word : ContentView
    {
        private W w;
        public Word(W w,bool eToK,bool selfCheck,bool showFurigana=false)
        {
            InitializeComponent();
            this.w = w;
            // All grids are hidden first, so only the grid that the chosen init method sets
            // visible ends up on screen.
            MultiQuestionsGrid.IsVisible = false;
            SelfCheckEToKGrid.IsVisible = false;
            SelfCheckKToEGrid.IsVisible = false;
            if (selfCheck)
            {
                MultiQuestionsGrid.IsVisible = false;
                InitSelfCheck(eToK, showFurigana);
            }  
            else
            {
                MultiQuestionsGrid.IsVisible = true;
                InitMultipleChoice(eToK, showFurigana);
            }
            // When both SUBTYPE and UsageInfo are present, SUBTYPE goes on the overflow button and
            // the plain button is cleared. When only SUBTYPE is present, it goes on the plain
            // button. When SUBTYPE is absent, both buttons are hidden.
            if (!string.IsNullOrEmpty(w.SUBTYPE) && !string.IsNullOrEmpty(w.UsageInfo))
            {
                SpecialNoteButton.IsVisible = false;
                SpecialNoteButton.Text = "";
                SpecialNoteOverflowButton.IsVisible = true;
                SpecialNoteOverflowButton.Text = w.SUBTYPE;
                SpecialNoteOverflowButton.FontFamily = App.EnglishFont;
                SpecialNoteOverflowButton.BackgroundColor = Theme.PlayButtonColor;
            }
            else
            {
                SpecialNoteOverflowButton.IsVisible = false;
                SpecialNoteOverflowButton.Text = "";

                if (string.IsNullOrEmpty(w.SUBTYPE))
                {
                    SpecialNoteButton.IsVisible = false;
                    SpecialNoteButton.Text = "";
                }
                else
                {
                    SpecialNoteButton.IsVisible = true;
                    SpecialNoteButton.Text = w.SUBTYPE;
                    SpecialNoteButton.FontFamily = App.EnglishFont;
                    SpecialNoteButton.BackgroundColor = Theme.PlayButtonColor;
                }
            }


            // UsageInfoLabel gets its text on every path; this constructor never changes its
            // visibility.
            UsageInfoLabel.Text = w.UsageInfo;
            UsageInfoLabel.FontFamily = App.EnglishFont;
        }

        private void InitSelfCheck(bool eToK,bool showFurigana)
        {
            if (eToK)
            {
                SelfCheckEToKGrid.IsVisible = true;
                SelfCheckEToKEngLabel.LabelText = w.ENG;
                SelfCheckEToKEngLabel.KanjiFontName = App.EnglishFont;

                SelfCheckEToK_JLabel.LabelText = w.JShowWithNaIfAvail;
                SelfCheckEToK_JLabel.KanjiFontName = App.KanjiFont;
                // The Japanese answer stays hidden until ShowSelfGradeJAnswer is called.
                SelfCheckEToK_JLabel.IsVisible = false;
            }
            else
            {
                SelfCheckKToEGrid.IsVisible = true;

                SelfCheckKToE_JLabel_WithFurigana.LabelText = w.JShowWithNaIfAvail;
                SelfCheckKToE_JLabel_WithFurigana.KanjiFontName = App.KanjiFont;
                SelfCheckKToE_JLabel_WithFurigana.IsFuriganaVisible = true;

                // Two Japanese labels hold the same text. Without showFurigana, only the label
                // with furigana turned off is shown. showingKjOnly records this so the answer
                // reveal can bring back the furigana label.
                if (showFurigana)
                {
                    showingKjOnly = false;
                    SelfCheckKToE_JLabel_WithoutFurigana.IsVisible = false;
                }
                else
                {
                    showingKjOnly = true;
                    SelfCheckKToE_JLabel_WithoutFurigana.LabelText = w.JShowWithNaIfAvail;
                    SelfCheckKToE_JLabel_WithoutFurigana.KanjiFontName = App.KanjiFont;
                    SelfCheckKToE_JLabel_WithoutFurigana.IsFuriganaVisible = false;
                    SelfCheckKToE_JLabel_WithFurigana.IsVisible = false;
                }

                SelfCheckKToEEngLabel.LabelText = w.ENG;
                SelfCheckKToEEngLabel.KanjiFontName = App.EnglishFont;
                // The English answer stays hidden until ShowSelfGradeEAnswer is called.
                SelfCheckKToEEngLabel.IsVisible = false;
            }
        }
        /// <summary>
        /// Set only in the non-eToK self-check branch; it stays false in every other mode.
        /// </summary>
        bool showingKjOnly;
        /// <summary>
        /// Reveals the English meaning and, if furigana was held back, the furigana label too.
        /// Intended for the non-eToK self-check grid.
        /// </summary>
        public void ShowSelfGradeEAnswer()
        {
            if (showingKjOnly)
            {
                SelfCheckKToE_JLabel_WithFurigana.IsVisible = true;
            }
            SelfCheckKToEEngLabel.IsVisible = true;

        }
        /// <summary>
        /// Reveals the Japanese answer of the eToK self-check grid.
        /// </summary>
        public void ShowSelfGradeJAnswer()
        {
            SelfCheckEToK_JLabel.IsVisible = true;
        }




        private void InitMultipleChoice(bool eToK, bool showFurigana)
        {
            // Uses the bracketed kana form when KanaHelper.IsKjAndKanaWord reports that KjShow
            // mixes kanji and kana; otherwise it uses the plain form. The label stays hidden until
            // ShowKana is called.
            KanaLabel.LabelText = KanaHelper.IsKjAndKanaWord(w.KjShow) ? w.KShowWithBrackets : w.KShowWithNaIfAvail;
            KanaLabel.IsVisible = false;
            KanaLabel.KanjiFontName = App.KanaFont;
            

            if (eToK)
            {
                EngLabel.Text = w.ENG;
                EngLabel.FontFamily = App.EnglishFont;
            }
            else
            {
                QuestionLabel.KanjiFontName = App.KanjiFont;
                QuestionLabelWithFurigana.KanjiFontName = App.KanjiFont;
                QuestionLabelWithFurigana.IsVisible = false;

                // Without showFurigana, furigana is switched off on QuestionLabel. The hidden
                // QuestionLabelWithFurigana is then loaded so that ShowFurigana can reveal the
                // reading later.
                if (showFurigana)
                {
                    QuestionLabel.LabelText = w.JShowWithNaIfAvail;
                }
                else
                {
                    QuestionLabel.LabelText =w.JShowWithNaIfAvail;
                    QuestionLabel.IsFuriganaVisible = false;
                    QuestionLabelWithFurigana.LabelText = w.JShowWithNaIfAvail;
                }

            }
            // Audio plays automatically only when the question is Japanese, furigana is shown and
            // AUDIOSPEED is positive. Task.Run keeps the constructor from waiting on the delay.
            if(!eToK & showFurigana && DB.Settings.AUDIOSPEED > 0)
            {
                    //hack, bug that the audio happens at the wrong time on android after restoring the quiz, probably due to an xamarin engine bug
                    Task.Run(async () => { await Task.Delay(200).ConfigureAwait(false); QuizViewHelpers.PlayWordAudio(w); });
            }


        }

        /// <summary>
        /// Reveals the kana reading prepared in InitMultipleChoice.
        /// </summary>
        public void ShowKana()
        {
            KanaLabel.IsVisible = true;
        }

        /// <summary>
        /// Reveals the furigana label, which InitMultipleChoice fills with text only when furigana
        /// was not shown at the start.
        /// </summary>
        public void ShowFurigana()
        {
            QuestionLabelWithFurigana.IsVisible = true;
        }
    }
}
