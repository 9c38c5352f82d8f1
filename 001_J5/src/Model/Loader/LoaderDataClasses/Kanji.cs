/*
 * Loader record for one kanji holding its character, kana reading, English meaning and audio file,
 * all set by the constructor.
 */
namespace J5.Model.Loader.LoaderDataClasses {
    public class Kanji {
        public string KjChar;
        public string Kana;
        public string Eng;
        public string Mp3File;

        public Kanji(string kjChar, string kana, string eng, string mp3File) {
            KjChar = kjChar;
            Kana = kana;
            Eng = eng;
            Mp3File = mp3File;
        }
    }
}
