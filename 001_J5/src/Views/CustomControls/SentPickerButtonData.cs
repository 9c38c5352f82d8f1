/*
 * Holds one sentence picker button: its text forms, its measured size, its starting option
 * position, its current position and the positions where it counts as correct. The constructor
 * strips leading '*' from the data, splits the rest with FuriganaHelper into Kj and K, and sizes
 * the button from that text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using J5.Helpers;

namespace J5.Views.CustomControls
{
    public class SentPickerButtonData
    {
        public int Id;
        public string J;
        public string Kj;
        public string K;
        public bool IsTricky;
        public bool IsAuxWord;
        public float FontSize;
        public double Width;
        public double Height;
        public int CorrectRow;
        public double OptionX;
        public double OptionY;
        public double CurrentX;
        public double CurrentY;
        public PickerButtonStatus Status;
        public List<ButtonLocation> CorrectLocations = new List<ButtonLocation>();

        public SentPickerButtonData(int id, string data, bool isTricky, string fontFamily, int fontSize)
        {
            Id = id;
            J = data.TrimStart('*');
            Kj = FuriganaHelper.KanjiFromFuriganaString(J);
            K = FuriganaHelper.KanaFromFuriganaString(J);
            IsTricky = isTricky;
            FontSize = fontSize;
            var text = string.IsNullOrEmpty(Kj) ? K : Kj;
            // Width fits the larger of the main text at full size and K at 40% size, plus 10;
            // height for font size 20 is 20 * 1.5 + 8 = 38.
            Width = Math.Max(App.MaxFontSize.WidthForString(text, fontFamily, FontSize), App.MaxFontSize.WidthForString(K, fontFamily, FontSize * 0.4f)) + 10;
            Height = FontSize * 1.5 + 8;
        }

        public void SetCorrectLocation(double x, double y)
        {
            // A button can have several correct locations, and HasCorrectLocation matches them by
            // exact equality.
            CorrectLocations.Add(new ButtonLocation(x, y));
        }

        public void SetOptionLocation(double x, double y)
        {
            OptionX = CurrentX = x;
            OptionY = CurrentY = y;
        }

        public bool HasCorrectLocation(double x, double y)
        {
            return CorrectLocations.Any(o => o.X == x && o.Y == y);
        }
    }
}
