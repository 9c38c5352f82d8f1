/*
 * Shows one level's icon, title and description taken from a LevelRowData, and opens the lesson
 * list for that level when OK is pressed. The constructor copies every value except CircleFont.
 * CircleFont is read from the row data on each access and is announced again whenever App raises
 * FontChanged.
 */
using J5.Views;
using System.Windows.Input;
using Xamarin.Forms;

namespace J5.ViewModels
{
    public partial class LevelDescriptionViewModel : ViewModel
    {
        /// <summary>
        /// Kept so that OKButtonHit and CircleFont can read the level's PK, color and font after
        /// construction.
        /// </summary>
        LevelRowData levelRowData;
        int levelNum;
        string circleCharText;
        string levelTitle;
        string levelDescription;
        Xamarin.Forms.Color circleColor;

        public LevelDescriptionViewModel(INavigation navigation, LevelRowData levelRowData, int levelNum) : base(navigation)
        {
            this.levelRowData = levelRowData;
            this.levelNum = levelNum;
            CircleColor = levelRowData.CircleBackgroundColor;
            circleCharText = levelRowData.IconChar;
            levelTitle = levelRowData.DetailTitle;

            // When App.OldData is false, the row's LvlDetailTitle is shown. When it is true, the
            // text comes from the fixed descriptions keyed by the row's Title.
            LevelDescription = !App.OldData ? levelRowData.LvlDetailTitle : GetDescriptionForJ3Data(levelRowData.Title);

            App.FontChanged += App_FontChanged;
        }

        public Xamarin.Forms.Color CircleColor
        {
            get => circleColor;
            set => Set(ref circleColor, value);
        }

        public string CircleCharText
        {
            get => circleCharText;
            set => Set(ref circleCharText, value);
        }

        /// <summary>
        /// 22 on iOS and 0 on other platforms.
        /// </summary>
        public int CircleCharPadding => !App.IsIOS ? 0 : 22;

        public string LevelTitle
        {
            get => levelTitle;
            set => Set(ref levelTitle, value);
        }

        public string LevelDescription
        {
            get => levelDescription;
            set => Set(ref levelDescription, value);
        }

        public ICommand OKButtonHit
        {
            get
            {
                return new Command(async () =>
                {
                    // Passes the level's PK, its number and its circle color to the lesson page.
                    // The false argument pushes the page without animation.
                    await Navigation.PushAsync(new LessonSelectPage(levelRowData.PK, levelNum, levelRowData.CircleBackgroundColor), false).ConfigureAwait(false);
                });
            }
        }

        public string CircleFont => levelRowData.CircleFont;

        /// <summary>
        /// CircleFont has no backing field, so raising its change makes bindings read the row
        /// data's current font again.
        /// </summary>
        private void App_FontChanged(object sender, System.EventArgs e)
        {
            RaisePropertyChanged(nameof(CircleFont));
        }

        /// <summary>
        /// Maps the exact, case-sensitive titles Level 1 to Level 6 to fixed texts. Any other title
        /// is returned unchanged, so a title of Level 7 is also shown as its own description.
        /// </summary>
        private string GetDescriptionForJ3Data(string levelTitle)
        {
            switch (levelTitle)
            {
                case "Level 1":
                    return "Japanese uses 3 different character sets.  The first two we'll learn, hiragana and katakana, represent sounds like the alphabet.  The third set of characters, kanji, represent words.  These are very important to learn, so let's get started!";
                case "Level 2":
                    return "Katakana represent the same sounds as hiragana but are mainly used for foreign words and names.  For example the Japanese word for 'Restaurant' is written 'レストラン' and is pronounced 'Resutoran'.  Around 10% of Japanese words are written with katakana so they are also important to learn.";
                case "Level 3":
                    return "Now that you know hiragana and katakana it's time to move on to vocabulary, kanji and grammar!  In this level you will learn some basics like how to say hello, count to 100, tell time, and ask questions.";
                case "Level 4":
                    return "In Level 4 you will learn many verbs and how to use them to say things like 'I will eat dinner at home tommorrow.' and 'Will you study with me at school on Friday?'.";
                case "Level 5":
                    return "Level 5 will teach you how to ask many important questions like where something is or to whom something belongs.  You will also learn how to answer these questions.";
                case "Level 6":
                    return "In Level 6 you will learn to be more descriptive using adjectives.  You will learn to say things like 'Tokyo is busy but very interesting.' and 'The sea is very beautiful.'";
                default:
                    return levelTitle;
            }
        }

    }
}
