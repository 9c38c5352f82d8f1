/*
 * Builds a chart of Japanese numbers: nine rows for the digits 1 to 9, each with five cells for
 * the digit times one, ten, hundred, thousand and ten thousand. NumbersChartViewModel passes each
 * cell as a furigana string, an exception flag and an audio name. NumberChartRow splits the string
 * into kanji and kana through FuriganaHelper, colors the kana according to the flag, and plays the
 * audio when that cell's command runs.
 */
using System;
using System.Collections.Generic;
using J5.Extensions;
using J5.Helpers;
using Xamarin.Forms;

namespace J5.ViewModels.Charts
{
    /// <summary>
    /// All fields are set once in the constructor; the class exposes only getters and commands.
    /// </summary>
    public class NumberChartRow
    {
        /// <summary>
        /// Public, static and writable, so a change affects every row; the color getters read these
        /// fields on each access.
        /// </summary>
        public static Color FuriganaColor = Color.LightGray;
        public static Color ExceptionColor = (Color)Theme.FlatOrange;

        private String eng;
        private String onesKj;
        private String onesK;
        private Boolean onesException;
        private String onesAudioFileName;
        private String tensKj;
        private String tensK;
        private Boolean tensException;
        private String tensAudioFileName;
        private String hundsKj;
        private String hundsK;
        private Boolean hundsException;
        private String hundsAudioFileName;
        private String thousKj;
        private String thousK;
        private Boolean thousException;
        private String thousAudioFileName;
        private String tenThousKj;
        private String tenThousK;
        private Boolean tenThousException;
        private String tenThousAudioFileName;

        /// <summary>
        /// Every place value takes the same three arguments in the same order: furigana string,
        /// exception flag, then audio name.
        /// </summary>
        public NumberChartRow(String eng, String onesJ, Boolean onesException, String onesAudioFileName,
                                          String tensJ, Boolean tensException, String tensAudioFileName,
                                          String hundsJ, Boolean hundsException, String hundsAudioFileName,
                                          String thousJ, Boolean thousException, String thousAudioFileName,
                                          String tenThousJ, Boolean tenThousException, String tenThousAudioFileName)
        {
            this.eng = eng;
            // A furigana string such as "三[さん]百[びゃく]" is split twice, once for the kanji part and
            // once for the kana part, and both parts are kept for display.
            this.onesKj = FuriganaHelper.KanjiFromFuriganaString(onesJ);
            this.onesK = FuriganaHelper.KanaFromFuriganaString(onesJ);
            this.onesException = onesException;
            this.onesAudioFileName = onesAudioFileName;

            this.tensKj = FuriganaHelper.KanjiFromFuriganaString(tensJ);
            this.tensK = FuriganaHelper.KanaFromFuriganaString(tensJ);
            this.tensException = tensException;
            this.tensAudioFileName = tensAudioFileName;

            this.hundsKj = FuriganaHelper.KanjiFromFuriganaString(hundsJ);
            this.hundsK = FuriganaHelper.KanaFromFuriganaString(hundsJ);
            this.hundsException = hundsException;
            this.hundsAudioFileName = hundsAudioFileName;

            this.thousKj = FuriganaHelper.KanjiFromFuriganaString(thousJ);
            this.thousK = FuriganaHelper.KanaFromFuriganaString(thousJ);
            this.thousException = thousException;
            this.thousAudioFileName = thousAudioFileName;

            this.tenThousKj = FuriganaHelper.KanjiFromFuriganaString(tenThousJ);
            this.tenThousK = FuriganaHelper.KanaFromFuriganaString(tenThousJ);
            this.tenThousException = tenThousException;
            this.tenThousAudioFileName = tenThousAudioFileName;
        }

        public String Eng { get { return eng; } }
        public String OnesKj { get { return onesKj; } }
        public String OnesK { get { return onesK; } }
        /// <summary>
        /// Flagged cells show their kana in ExceptionColor and the rest in FuriganaColor; the same
        /// pattern repeats for every place value below.
        /// </summary>
        public Color OnesFuriganaColor { get { return onesException ? ExceptionColor : FuriganaColor; } }

        public String TensKj { get { return tensKj; } }
        public String TensK { get { return tensK; } }
        public Color TensFuriganaColor { get { return tensException ? ExceptionColor : FuriganaColor; } }

        public String HundsKj { get { return hundsKj; } }
        public String HundsK { get { return hundsK; } }
        public Color HundsFuriganaColor { get { return hundsException ? ExceptionColor : FuriganaColor; } }

        public String ThousKj { get { return thousKj; } }
        public String ThousK { get { return thousK; } }
        public Color ThousFuriganaColor { get { return thousException ? ExceptionColor : FuriganaColor; } }

        public String TenThousKj { get { return tenThousKj; } }
        public String TenThousK { get { return tenThousK; } }
        public Color TenThousFuriganaColor { get { return tenThousException ? ExceptionColor : FuriganaColor; } }


        /// <summary>
        /// Read from App on each access rather than stored in the row.
        /// </summary>
        public String KanaFont { get { return App.KanaFont; } }
        public String KanjiFont { get { return App.KanjiFont; } }

        /// <summary>
        /// Each read builds a new Command. Button1Hit through Button5Hit map to ones, tens,
        /// hundreds, thousands and ten thousands, in that order.
        /// </summary>
        public System.Windows.Input.ICommand Button1Hit { get { return new Command(() => { PlayAudio(onesAudioFileName); }); } }
        public System.Windows.Input.ICommand Button2Hit { get { return new Command(() => { PlayAudio(tensAudioFileName); }); } }
        public System.Windows.Input.ICommand Button3Hit { get { return new Command(() => { PlayAudio(hundsAudioFileName); }); } }
        public System.Windows.Input.ICommand Button4Hit { get { return new Command(() => { PlayAudio(thousAudioFileName); }); } }
        public System.Windows.Input.ICommand Button5Hit { get { return new Command(() => { PlayAudio(tenThousAudioFileName); }); } }

        /// <summary>
        /// textString is a stored audio name, not the text shown in the cell.
        /// </summary>
        private void PlayAudio(String textString)
        {
            // A VOICEGENDER of 0 picks M and any other value picks F. With 0, "w25" becomes
            // "Lvl3/w25_M.mp3".
            var gender = DB.Settings.VOICEGENDER == 0 ? "M" : "F";
            var soundFileName = "Lvl3/" + textString + "_" + gender + ".mp3";
            App.AudioPlayer.PlayMp3(soundFileName);
        }
    }

    public class NumbersChartViewModel : ViewModel
    {
        public RangeObservableCollection<NumberChartRow> RowDatas { get; } = new RangeObservableCollection<NumberChartRow>();

        public NumbersChartViewModel(INavigation navigation) : base(navigation)
        {
            // Rows are collected first and then added to RowDatas in one AddRange call, in order
            // from 1 to 9.
            var temp = new List<NumberChartRow>();
            // Eng holds the digit as text. In this row only the ten-thousands cell is flagged, so
            // the kana of 一[いち]万[まん] shows in ExceptionColor.
            temp.Add(new NumberChartRow("1", "一[いち]", false, "w25", "十[じゅう]", false, "w77", "百[ひゃく]", false, "w142", "千[せん]", false, "w143", "一[いち]万[まん]", true, "x1"));
            temp.Add(new NumberChartRow("2", "二[に]", false, "w26", "二[に]十[じゅう]", false, "s374", "二[に]百[ひゃく]", false, "x2", "二[に]千[せん]", false, "x3", "二[に]万[まん]", false, "x4"));
            // The hundreds and thousands cells are flagged for 3, as are the hundreds for 6 and
            // the hundreds and thousands for 8 below. Each flagged cell uses kana that differs
            // from the ひゃく and せん used in most rows.
            temp.Add(new NumberChartRow("3", "三[さん]", false, "w28", "三[さん]十[じゅう]", false, "s375", "三[さん]百[びゃく]", true, "w146", "三[さん]千[ぜん]", true, "w149", "三[さん]万[まん]", false, "x5"));
            temp.Add(new NumberChartRow("4", "四[よん]", false, "w34", "四[よん]十[じゅう]", false, "s376", "四[よん]百[ひゃく]", false, "x6", "四[よん]千[せん]", false, "x7", "四[よん]万[まん]", false, "x8"));
            temp.Add(new NumberChartRow("5", "五[ご]", false, "w72", "五[ご]十[じゅう]", false, "s377", "五[ご]百[ひゃく]", false, "x9", "五[ご]千[せん]", false, "x10", "五[ご]万[まん]", false, "x11"));
            temp.Add(new NumberChartRow("6", "六[ろく]", false, "w73", "六[ろく]十[じゅう]", false, "s378", "六[ろっ]百[ぴゃく]", true, "w147", "六[ろく]千[せん]", false, "x12", "六[ろく]万[まん]", false, "x13"));
            temp.Add(new NumberChartRow("7", "七[なな]", false, "w74", "七[なな]十[じゅう]", false, "s379", "七[なな]百[ひゃく]", false, "x14", "七[なな]千[せん]", false, "x15", "七[なな]万[まん]", false, "x16"));
            temp.Add(new NumberChartRow("8", "八[はち]", false, "w75", "八[はち]十[じゅう]", false, "s380", "八[はっ]百[ぴゃく]", true, "w148", "八[はっ]千[せん]", true, "w150", "八[はち]万[まん]", false, "x17"));
            temp.Add(new NumberChartRow("9", "九[きゅう]", false, "w76", "九[きゅう]十[じゅう]", false, "s381", "九[きゅう]百[ひゃく]", false, "x18", "九[きゅう]千[せん]", false, "x19", "九[きゅう]万[まん]", false, "x20"));

            RowDatas.AddRange(temp);
        }
    }
}
