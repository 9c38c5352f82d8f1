using J5.Model;
using UIKit;

namespace J5.iOS.CustomRenderers
{
    /// <summary>
    /// I used this mono sample to create this helper class
    /// </summary>
    public static class FontHelper
    {
        public static UIFont FontFromFontType(FontType fontType, float size)
        {
            // The default font is the light system font, not a font looked up by name.
            if (fontType == FontType.DefaultFont)
            {
                //This is the TTF we use in the Forms project
                return UIFont.SystemFontOfSize(size, UIFontWeight.Light);
            }

            return UIFont.FromName(Fonts.IOSFontName(fontType), size);
        }

        public static UIFont FontFromFontFamily(string fontFamily, float size)
        {
            // A family equal to the default font's iOS name gets the same system font. Any other
            // name goes through UIFont.FromName, which returns null for an unknown name.
            if (fontFamily == Fonts.IOSFontName(FontType.DefaultFont))
            {
                //This is the TTF we use in the Forms project
                return UIFont.SystemFontOfSize(size, UIFontWeight.Light);
            }

            return UIFont.FromName(fontFamily, size);
        }
    }
}
