/*
 * Central UI palette: public role-named properties (background, buttons, progress bar, stroke
 * start and end, shadow, popup) each map to a small set of fixed RGB colors, most of them private.
 * Each getter builds a new Color on every call, except ProgBarColor, which is stored once.
 * ColorForLevel maps a numeric level to one of five colors, so level colors are shared with the
 * button roles.
 */
using System.Drawing;

namespace J5
{
    public static class Theme
    {
        public static Color BackGroundColor {
            get { return DarkFlatBlue; }
        }
        public static Color ButtonBackgroundColor
        {
            get { return DarkFlatBlueAddWhite; }
        }

        public static Color PlayButtonColor
        {
            get { return FlatLightBlue; }
        }

        public static Color AffirmativeButtonColor {
            get { return FlatGreen; }
        }

        public static Color CautionButtonColor {
            get { return FlatOrange; }
        }
        /// <summary>
        /// Unlike the other roles, this auto-property initializer reads FlatRed once, when the
        /// class is first used, and then returns that stored value.
        /// </summary>
        public static Color ProgBarColor { get;  } = FlatRed;

        public static Color StrokeStartColor {
            get { return PureGreen; }
        }

        public static Color StrokeEndColor { 
            get { return FlatRed; } 
        }

        public static Color WindowShadowColor {
            get { return FakeBlurBackground; }
        }

        public static Color PopupWindowColor {
            get { return Offwhite; } 
        }
        public static Color KanjiLevel5 {
            get { return FlatTeal; }
        }

        /// <summary>
        /// Levels 1 to 5 each get a distinct color, with level 5 matching KanjiLevel5; any other
        /// value, such as 0, 6 or a negative number, falls through to the level 1 blue.
        /// </summary>
        public static Color ColorForLevel(int level)
        {
            switch (level)
            {
                case 1:
                    return FlatLightBlue;
                case 2:
                    return FlatOrange;
                case 3:
                    return FlatGreen;
                case 4:
                    return FlatRed;
                case 5:
                    return FlatTeal;
            }
            return FlatLightBlue;
            
        }

        public static Color FlatBrightGreen { get { return Color.FromArgb(127, 255, 102);  } }

        
        /// <summary>
        /// The three-argument FromArgb gives full alpha, so every palette color here is opaque.
        /// </summary>
        private static Color DarkFlatBlue { get { return Color.FromArgb(36, 49, 66); } }
        public static Color FlatOrange { get {return Color.FromArgb(255, 164, 17); } }

        private static Color FlatGreen { get { return Color.FromArgb(47, 204, 113); } }

        private static Color Offwhite { get { return Color.FromArgb(242, 242, 242); } }

        private static Color FlatTeal { get { return Color.FromArgb(76, 180, 187); } }

        public static Color FlatRed { get { return Color.FromArgb(255, 66, 81); } }

        private static Color FlatLightBlue { get { return Color.FromArgb(92, 170, 227); } }

        public static Color LighterBackground { get { return DarkFlatBlueAddHalfWhite; } }

        private static Color DarkFlatBlueAddWhite { get { return Color.FromArgb(49, 62, 78); } }
        private static Color DarkFlatBlueAddHalfWhite { get { return Color.FromArgb(49, 62, 78); } }
        private static Color PureGreen { get { return Color.FromArgb(0, 255, 0); } }

        private static Color FakeBlurBackground  { get { return Color.FromArgb(31, 40, 50); } }
    }
}
