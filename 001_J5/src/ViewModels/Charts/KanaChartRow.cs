/*
 * Backs one row of a kana chart, which has five cells. Each cell binds a kana, its English text, a
 * colour and a tap command. The owning KanaChartViewModel supplies parallel kana and English
 * lists. Later it passes progress to SetProgressColors, which raises change notices for the five
 * colour properties so the views repaint. Taps go back to the owner's RowButtonHit.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using J5.Model.SQLEntities;
using Xamarin.Forms;
using Color = System.Drawing.Color;

namespace J5.ViewModels.Charts
{
    public class KanaChartRow : GalaSoft.MvvmLight.ViewModelBase
    {
        readonly KanaChartViewModel viewModel;
        readonly List<string> kanas;
        readonly List<string> engs;
        /// <summary>
        /// Starts empty, so every cell shows grey until SetProgressColors runs.
        /// </summary>
        List<string> learnedUnids = new List<string>();

        public KanaChartRow(KanaChartViewModel viewModel, List<string> kanas, List<string> engs)
        {
            this.viewModel = viewModel;
            this.kanas = kanas;
            this.engs = engs;
        }

        public void SetProgressColors(List<Prog> kanaProgs)
        {
            // A kana counts as learned once either direction's level is above zero; the list is
            // replaced, not merged.
            learnedUnids = kanaProgs.Where(o => o.ETOK_LEVEL > 0 || o.KTOE_LEVEL > 0).Select(o => o.CLOUDUNID).ToList();
            for (int i = 1; i <= 5; i++)
                RaisePropertyChanged($"Kana{i}Color");
        }

        public string KanaFont => App.KanaFont;

        /// <summary>
        /// Unids carry a "k" prefix, so a cell showing "あ" turns white only when "kあ" is in the
        /// list.
        /// </summary>
        Color KanaColor(int i) => learnedUnids.Contains("k" + kanas[i]) ? Color.White : Color.LightSlateGray;
        ICommand ButtonHit(int i) => new Command(() =>
        {
            // An empty kana marks a blank cell, and taps on it do nothing.
            if (kanas[i] != "")
                viewModel.RowButtonHit(kanas[i], engs[i]);
        });

        /// <summary>
        /// Both lists need at least five entries; a binding that reads a missing index throws.
        /// </summary>
        public string Kana1 => kanas[0];
        public string Eng1 => engs[0];
        public Color Kana1Color => KanaColor(0);
        public ICommand Button1Hit => ButtonHit(0);
        public string Kana2 => kanas[1];
        public string Eng2 => engs[1];
        public Color Kana2Color => KanaColor(1);
        public ICommand Button2Hit => ButtonHit(1);
        public string Kana3 => kanas[2];
        public string Eng3 => engs[2];
        public Color Kana3Color => KanaColor(2);
        public ICommand Button3Hit => ButtonHit(2);
        public string Kana4 => kanas[3];
        public string Eng4 => engs[3];
        public Color Kana4Color => KanaColor(3);
        public ICommand Button4Hit => ButtonHit(3);
        public string Kana5 => kanas[4];
        public string Eng5 => engs[4];
        public Color Kana5Color => KanaColor(4);
        public ICommand Button5Hit => ButtonHit(4);
    }
}
