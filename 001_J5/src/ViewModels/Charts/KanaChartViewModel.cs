/*
 * Builds a hiragana or katakana chart as rows of five kana with their romaji, and handles taps on
 * its cells. The constructor fills a local list of rows and passes this view model into each row.
 * It then starts a background task that loads kana progress from DB and calls SetProgressColors on
 * every row, and adds the same row objects to RowDatas without waiting for that task. A tapped
 * cell goes through RowButtonHit, which looks the kana up in DB and then, on the main thread,
 * either opens a detail page or plays the kana's sound file.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using J5.Extensions;
using J5.Model.SQLEntities;
using J5.Views;
using J5.Views.Charts;
using Xamarin.Forms;

namespace J5.ViewModels.Charts
{
    /// <summary>
    /// Chart view model for one kana script; the isHira argument given at construction fixes which
    /// script the instance shows.
    /// </summary>
    public class KanaChartViewModel : ViewModel
    {
        /// <summary>
        /// Getter-only, so the collection instance never changes; the constructor fills it with a
        /// single AddRange call.
        /// </summary>
        public RangeObservableCollection<KanaChartRow> RowDatas { get; } = new RangeObservableCollection<KanaChartRow>();

        /// <summary>
        /// isHira true selects the hiragana rows and false the katakana rows. Both branches use the
        /// same romaji lists in the same order, so a row at a given index stands for the same
        /// sounds in either script.
        /// </summary>
        public KanaChartViewModel(INavigation navigation, Boolean isHira) : base(navigation)
        {
            // Rows are collected here first, so the progress task and RowDatas work on the very
            // same row objects.
            var tempRowDatas = new List<KanaChartRow>();

            if (isHira)
            {
                // Each row pairs two five-item lists by position, in the vowel order a, i, u, e,
                // o: the kana at index 2 goes with the romaji at index 2. An empty string in both
                // lists marks a blank cell, as in the ya and wa rows below.
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "あ", "い", "う", "え", "お" }, new List<String> { "a", "i", "u", "e", "o" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "か", "き", "く", "け", "こ" }, new List<String> { "ka", "ki", "ku", "ke", "ko" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "が", "ぎ", "ぐ", "げ", "ご" }, new List<String> { "ga", "gi", "gu", "ge", "go" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "さ", "し", "す", "せ", "そ" }, new List<String> { "sa", "shi", "su", "se", "so" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ざ", "じ", "ず", "ぜ", "ぞ" }, new List<String> { "za", "ji", "zu", "ze", "zo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "た", "ち", "つ", "て", "と" }, new List<String> { "ta", "chi", "tsu", "te", "to" }));
                // ぢ and づ carry the same romaji, ji and zu, as じ and ず, so RowButtonHit builds the
                // same sound file name for each pair.
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "だ", "ぢ", "づ", "で", "ど" }, new List<String> { "da", "ji", "zu", "de", "do" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "な", "に", "ぬ", "ね", "の" }, new List<String> { "na", "ni", "nu", "ne", "no" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "は", "ひ", "ふ", "へ", "ほ" }, new List<String> { "ha", "hi", "fu", "he", "ho" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ば", "び", "ぶ", "べ", "ぼ" }, new List<String> { "ba", "bi", "bu", "be", "bo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ぱ", "ぴ", "ぷ", "ぺ", "ぽ" }, new List<String> { "pa", "pi", "pu", "pe", "po" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ま", "み", "む", "め", "も" }, new List<String> { "ma", "mi", "mu", "me", "mo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "や", "", "ゆ", "", "よ" }, new List<String> { "ya", "", "yu", "", "yo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ら", "り", "る", "れ", "ろ" }, new List<String> { "ra", "ri", "ru", "re", "ro" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "わ", "", "", "", "を" }, new List<String> { "wa", "", "", "", "wo" }));
                // ん sits alone in the middle column, the u position.
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "", "", "ん", "", "" }, new List<String> { "", "", "n", "", "" }));
                // An all-blank row separates the basic sounds above from the combined sounds
                // below.
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "", "", "", "", "" }, new List<String> { "", "", "", "", "" }));
                // Combined sounds fill only the a, u and o columns (indexes 0, 2 and 4), leaving
                // the i and e cells blank.
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "きゃ", "", "きゅ", "", "きょ" }, new List<String> { "kya", "", "kyu", "", "kyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ぎゃ", "", "ぎゅ", "", "ぎょ" }, new List<String> { "gya", "", "gyu", "", "gyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "しゃ", "", "しゅ", "", "しょ" }, new List<String> { "sha", "", "shu", "", "sho" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "じゃ", "", "じゅ", "", "じょ" }, new List<String> { "ja", "", "ju", "", "jo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ちゃ", "", "ちゅ", "", "ちょ" }, new List<String> { "cha", "", "chu", "", "cho" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "にゃ", "", "にゅ", "", "にょ" }, new List<String> { "nya", "", "nyu", "", "nyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ひゃ", "", "ひゅ", "", "ひょ" }, new List<String> { "hya", "", "hyu", "", "hyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "びゃ", "", "びゅ", "", "びょ" }, new List<String> { "bya", "", "byu", "", "byo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ぴゃ", "", "ぴゅ", "", "ぴょ" }, new List<String> { "pya", "", "pyu", "", "pyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "みゃ", "", "みゅ", "", "みょ" }, new List<String> { "mya", "", "myu", "", "myo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "りゃ", "", "りゅ", "", "りょ" }, new List<String> { "rya", "", "ryu", "", "ryo" }));
            }
            else
            {
                // Katakana counterpart of the hiragana rows, with identical romaji lists. A row
                // added or moved in one branch needs the same change in the other to keep the two
                // charts laid out alike.
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ア", "イ", "ウ", "エ", "オ" }, new List<String> { "a", "i", "u", "e", "o" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "カ", "キ", "ク", "ケ", "コ" }, new List<String> { "ka", "ki", "ku", "ke", "ko" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ガ", "ギ", "グ", "ゲ", "ゴ" }, new List<String> { "ga", "gi", "gu", "ge", "go" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "サ", "シ", "ス", "セ", "ソ" }, new List<String> { "sa", "shi", "su", "se", "so" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ザ", "ジ", "ズ", "ゼ", "ゾ" }, new List<String> { "za", "ji", "zu", "ze", "zo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "タ", "チ", "ツ", "テ", "ト" }, new List<String> { "ta", "chi", "tsu", "te", "to" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ダ", "ヂ", "ヅ", "デ", "ド" }, new List<String> { "da", "ji", "zu", "de", "do" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ナ", "ニ", "ヌ", "ネ", "ノ" }, new List<String> { "na", "ni", "nu", "ne", "no" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ハ", "ヒ", "フ", "ヘ", "ホ" }, new List<String> { "ha", "hi", "fu", "he", "ho" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "バ", "ビ", "ブ", "ベ", "ボ" }, new List<String> { "ba", "bi", "bu", "be", "bo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "パ", "ピ", "プ", "ペ", "ポ" }, new List<String> { "pa", "pi", "pu", "pe", "po" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "マ", "ミ", "ム", "メ", "モ" }, new List<String> { "ma", "mi", "mu", "me", "mo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ヤ", "", "ユ", "", "ヨ" }, new List<String> { "ya", "", "yu", "", "yo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ラ", "リ", "ル", "レ", "ロ" }, new List<String> { "ra", "ri", "ru", "re", "ro" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ワ", "", "", "", "ヲ" }, new List<String> { "wa", "", "", "", "wo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "", "", "ン", "", "" }, new List<String> { "", "", "n", "", "" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "", "", "", "", "" }, new List<String> { "", "", "", "", "" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "キャ", "", "キュ", "", "キョ" }, new List<String> { "kya", "", "kyu", "", "kyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ギャ", "", "ギュ", "", "ギョ" }, new List<String> { "gya", "", "gyu", "", "gyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "シャ", "", "シュ", "", "ショ" }, new List<String> { "sha", "", "shu", "", "sho" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ジャ", "", "ジュ", "", "ジョ" }, new List<String> { "ja", "", "ju", "", "jo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "チャ", "", "チュ", "", "チョ" }, new List<String> { "cha", "", "chu", "", "cho" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ニャ", "", "ニュ", "", "ニョ" }, new List<String> { "nya", "", "nyu", "", "nyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ヒャ", "", "ヒュ", "", "ヒョ" }, new List<String> { "hya", "", "hyu", "", "hyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ビャ", "", "ビュ", "", "ビョ" }, new List<String> { "bya", "", "byu", "", "byo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ピャ", "", "ピュ", "", "ピョ" }, new List<String> { "pya", "", "pyu", "", "pyo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "ミャ", "", "ミュ", "", "ミョ" }, new List<String> { "mya", "", "myu", "", "myo" }));
                tempRowDatas.Add(new KanaChartRow(this, new List<String> { "リャ", "", "リュ", "", "リョ" }, new List<String> { "rya", "", "ryu", "", "ryo" }));
            }


            // Runs off the calling thread and is not awaited. The constructor therefore returns,
            // and RowDatas is filled, before progress has loaded, so SetProgressColors may run on
            // rows that are already bound.
            Task.Run(async () =>
            {
                // Loads the stored progress entries for kana; every row receives the full list.
                List<Prog> kanaProgs = await DB.GetKanaProgs();

                tempRowDatas.ForEach(o => { o.SetProgressColors(kanaProgs); });


            });

            // Adds the rows in one call, in chart order from top to bottom. This runs right after
            // the task starts, not after it finishes.
            RowDatas.AddRange(tempRowDatas);
        }

        /// <summary>
        /// Always returns true, marking this view model as a kana-level one for code that checks it
        /// through the base ViewModel.
        /// </summary>
        public override bool IsKanaLevel() { return true; }

        /// <summary>
        /// Expression-bodied, so each read of the property builds a new Command. The settings page
        /// is pushed with an empty string argument and no animation. ConfigureAwait(false) would
        /// let any code after the push resume off the UI thread, but nothing follows it here.
        /// </summary>
        public ICommand SettingsButtonHit => new Command(async () =>
        {
            await Navigation.PushAsync(new SettingsPage(string.Empty), false).ConfigureAwait(false);
        });



        /// <summary>
        /// kana is the displayed text and eng is its romaji from the same cell. The lookup runs on
        /// a background task, and navigation or playback is then posted to the main thread, so the
        /// method returns before either happens.
        /// </summary>
        public void RowButtonHit(String kana, String eng)
        {
            Task.Run(async () =>
            {
                // Fetches the stored record for this kana string; its CORDS field decides the
                // branch below.
                K kanaData = await DB.GetKana(kana);

                Device.BeginInvokeOnMainThread(async () =>
                {
                    // A non-empty CORDS opens the detail page for this kana; a null or empty CORDS
                    // falls through to playing its sound.
                    if (!String.IsNullOrEmpty(kanaData.CORDS))
                    {
                        await Navigation.PushAsync(new KanaDetailPage(kana), animated: false);
                    }
                    else
                    {
                        // Only the romaji "do" is renamed: "do" gives "Kana/domp3.mp3", while "ka"
                        // gives "Kana/ka.mp3".
                        var eng2 = eng == "do" ? "domp3" : eng;
                        var soundFileName = "Kana/" + eng2 + ".mp3";

                        // Playback happens only when the player reports it can play that file;
                        // otherwise the tap does nothing.
                        if (App.AudioPlayer.CanPlayMp3(soundFileName))
                        { App.AudioPlayer.PlayMp3(soundFileName); }
                    }
                });
            });
        }
    }

}
