/*
 * Maps a logical font kind to the font name string each platform expects, choosing the table by
 * App.DeviceType.
 */
using Xamarin.Forms;

namespace J5.Model
{
    public enum FontType
    {
        SimpleKanji, //UDDigiKyokashoN-R
        StylizedKanji, //EPSON-KAISHO
        KanaFont, //HiraginoMaruGothicProN-W4
        EnglishFont, //.SFUIText-Light
        EnglishFontSemibold,
        DefaultFont
    }

    public class Fonts
    {
        /// <summary>
        /// iOS uses its own table; DeviceType.And and any other value fall through to the Android
        /// names.
        /// </summary>
        public static string FontName(FontType font)
        {
            switch (App.DeviceType)
            {
                case DeviceType.iOS: return IOSFontName(font);
                case DeviceType.And:
                default: return AndroidFontName(font);
            }
        }

        /// <summary>
        /// Android entries take the form file#family, naming the bundled font file and the family
        /// inside it; StylizedKanji, DefaultFont and anything unmatched give an empty string.
        /// </summary>
        public static string AndroidFontName(FontType font)
        {
            return font switch
            {
                FontType.SimpleKanji => "UDDigiKyokashoN-R.ttf#UD Digi Kyokasho N-R",
                FontType.StylizedKanji => "",
                FontType.KanaFont => "hiramarupro.otf#Hiragino Maru Gothic ProN",
                FontType.EnglishFont => "SFUIText-Light.ttf#SF UI Text",
                FontType.EnglishFontSemibold => "SF-UI-Text-Semibold.ttf#SF UI Text Semibold",
                _ => ""
            };
        }

        /// <summary>
        /// iOS entries are bare family names; EnglishFontSemibold and DefaultFont have no entry and
        /// give an empty string.
        /// </summary>
        public static string IOSFontName(FontType font)
        {
            return font switch
            {
                FontType.SimpleKanji => "UD Digi Kyokasho N-R",
                FontType.StylizedKanji => "EPSON-KAISHO",
                FontType.KanaFont => "Hiragino Maru Gothic ProN",
                FontType.EnglishFont => ".SFUI-Light",
                _ => "",
            };
        }
    }
}
