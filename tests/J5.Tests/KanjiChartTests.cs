/*
 * Drives the kanji, kana, number and verb chart pages of an app built on a copy of the bundled
 * course, checking both the view models and the Xamarin.Forms views they fill. The constructor
 * marks 一 and the progress row keyed 'kあ' as learned before the app starts, so tests can check the
 * learned colour. Each test pushes a page onto the shared NavigationPage and waits for its rows.
 * Taps open detail pages, whose view models are read in turn. OpenChart reaches the chart pages
 * through the chart list, and Forms reads a verb's form columns.
 */
using System.Collections.Generic;
using System.Linq;
using J5.ViewModels;
using J5.ViewModels.Charts;
using J5.Views;
using J5.Views.Charts;
using SQLite;
using Xamarin.Forms;
using Xunit;
using static J5.Tests.TestApp;

namespace J5.Tests
{
    [Collection("App")]
    public class KanjiChartTests
    {
        /// <summary>
        /// Root of the app's navigation; each test pushes its page on top and reads CurrentPage to
        /// see what a tap opened.
        /// </summary>
        readonly NavigationPage navigation;

        public KanjiChartTests()
        {
            var file = BundledCourseCopy("j5-kanji");
            using (var db = new SQLiteConnection(file))
            {
                // Sets both directions to level 1 for every word whose kanji is 一 and for the row
                // keyed 'kあ'. 二 and the other kanji stay unlearned.
                db.Execute("UPDATE PROG SET ETOK_LEVEL = 1, KTOE_LEVEL = 1 WHERE id IN (SELECT PROG FROM W WHERE KJ = '一') OR CLOUDUNID = 'kあ'");
            }

            // The using block has closed the connection, so the app opens the file with these rows
            // in place.
            navigation = Start(NewApp(file));
        }

        [Fact]
        public void KanjiGridShowsTheLevelsKanjiWithLearnedOnesMarkedAndOpensDetailsWithReadings()
        {
            var grid = navigation.Push(new KanjiGridPage(5));
            // Kanji buttons are told apart from the page's other buttons by their font size of 34.
            // The lambda gives null until at least one has appeared.
            var buttons = Wait(() => Descendants(grid).OfType<Button>().Where(o => o.FontSize == 34).ToList() is var list && list.Count > 0 ? list : null);
            Assert.Equal("一二三四五六七八九十今月読行会私何", string.Concat(buttons.Select(o => o.Text)));
            // White marks 一, which was set learned above; dark gray marks 二, which is still
            // unlearned.
            Assert.Equal(Color.White, buttons.Single(o => o.Text == "一").TextColor);
            Assert.Equal(Color.DarkGray, buttons.Single(o => o.Text == "二").TextColor);

            buttons.Single(o => o.Text == "月").SendClicked();
            // Both conditions must hold before the rows can be read: the pushed page is a
            // KanjiDetailsPage, and its view model has rows.
            var details = Wait(() => (navigation.CurrentPage as KanjiDetailsPage)?.BindingContext is KanjiDetailsViewModel vm && vm.RowDatas.Count > 0 ? vm : null);
            Assert.Equal("月", details.KanjiChar);
            var row = details.RowDatas.Single();
            Assert.Equal(new[] { "げつ", "今月", "this month", "4" }, new[] { row.Reading, row.Word, row.Eng, row.Lesson });
            // Checks the view as well: the reading must reach a Label on the details page.
            Wait(() => Descendants(navigation.CurrentPage).OfType<Label>().FirstOrDefault(o => o.Text == "げつ"));
        }

        [Fact]
        public void KanjiGridSearchFindsAKanjiByACapitalisedWordOfItsEnglish()
        {
            var grid = navigation.Push(new KanjiGridPage(5));
            Wait(() => Descendants(grid).OfType<Button>().Any(o => o.FontSize == 34) ? grid : null);
            var search = Descendants(grid).OfType<Entry>().Single();
            search.Text = "Buddhist";
            // SendCompleted raises the entry's Completed event, as pressing return would. The
            // capitalised search word must narrow the grid to the single kanji 尼.
            search.SendCompleted();

            Wait(() => Descendants(grid).OfType<Button>().Where(o => o.FontSize == 34).Select(o => o.Text).SequenceEqual(new[] { "尼" }) ? grid : null);
        }

        [Fact]
        public void KanjiListShowsTheCurriculumWithLearnedKanjiMarked()
        {
            var page = navigation.Push(new KanjiListPage(5));
            var list = (KanjiListViewModel)page.BindingContext;
            Wait(() => list.RowDatas.Count > 0 ? list : null);
            // Rows with IsTitleVisible are headings; the five JLPT levels must appear from N5 down
            // to N1.
            Assert.Equal(new[] { "JLPT N5", "JLPT N4", "JLPT N3", "JLPT N2", "JLPT N1" }, list.RowDatas.Where(o => o.IsTitleVisible).Select(o => o.Title));
            // Row 1 holds the first eight kanji. Button1Color is the learned colour of 一, and
            // Button2Color the unlearned colour of 二.
            var first = list.RowDatas[1];
            Assert.Equal("一二三四五六七八", string.Concat(first.Kanji));
            Assert.Equal(System.Drawing.Color.White, first.Button1Color);
            Assert.Equal(System.Drawing.Color.LightSlateGray, first.Button2Color);

            // Button3Hit opens the third kanji of the row, 三, whose details list its word from
            // lesson 2.
            first.Button3Hit.Execute(null);
            var details = Wait(() => (navigation.CurrentPage as KanjiDetailsPage)?.BindingContext is KanjiDetailsViewModel vm && vm.RowDatas.Count > 0 ? vm : null);
            Assert.Equal(new[] { "さん", "三", "three", "2" }, new[] { details.RowDatas[0].Reading, details.RowDatas[0].Word, details.RowDatas[0].Eng, details.RowDatas[0].Lesson });
        }

        [Fact]
        public void KanjiReadingsPageShowsTheWordsThatUseTheKanji()
        {
            var readings = (KanjiDetailsViewModel)navigation.Push(new KanjiReadingsPage("今")).BindingContext;
            Wait(() => readings.RowDatas.Count > 0 ? readings : null);
            Assert.Equal(new[] { "こん 今月", "いま 今" }, readings.RowDatas.Select(o => o.Reading + " " + o.Word));
            Wait(() => Descendants(navigation.CurrentPage).OfType<Label>().FirstOrDefault(o => o.Text == "今月"));
        }

        [Fact]
        public void KanaChartShowsKanaWithRomajiAndAKanaOpensItsDetailPage()
        {
            var chart = (KanaChartViewModel)OpenChart<KanaChart>("Hiragana").BindingContext;
            // Row 1 is the か row: five kana, with their romaji in the matching columns.
            Assert.Equal(new[] { "か", "き", "く", "け", "こ" }, new[] { chart.RowDatas[1].Kana1, chart.RowDatas[1].Kana2, chart.RowDatas[1].Kana3, chart.RowDatas[1].Kana4, chart.RowDatas[1].Kana5 });
            Assert.Equal(new[] { "ka", "ki", "ku", "ke", "ko" }, new[] { chart.RowDatas[1].Eng1, chart.RowDatas[1].Eng2, chart.RowDatas[1].Eng3, chart.RowDatas[1].Eng4, chart.RowDatas[1].Eng5 });
            // Waits for あ, in row 0, column 1, to turn white before checking that い, next to it,
            // is still unlearned.
            Wait(() => chart.RowDatas[0].Kana1Color == System.Drawing.Color.White ? chart : null);
            Assert.Equal(System.Drawing.Color.LightSlateGray, chart.RowDatas[0].Kana2Color);
            Assert.Contains(Descendants(navigation.CurrentPage).OfType<Label>(), o => o.Text == "shi");

            // Clicking か must push a KanaDetailPage whose hint and English match, with its drawing
            // view shown.
            Descendants(navigation.CurrentPage).OfType<Button>().First(o => o.Text == "か").SendClicked();
            var detail = Wait(() => (navigation.CurrentPage as KanaDetailPage)?.BindingContext as KanaDetailViewModel);
            Assert.Equal(new[] { "か", "ka" }, new[] { detail.HintChar, detail.EnglishText });
            Assert.True(detail.IsDrawViewVisible);
        }

        [Fact]
        public void NumbersChartShowsTheNumbersWithTheirReadings()
        {
            var chart = (NumbersChartViewModel)OpenChart<NumbersChart>("Numbers").BindingContext;
            // Nine rows, one per digit, so the row at index 2 holds three.
            Assert.Equal(9, chart.RowDatas.Count);
            var three = chart.RowDatas[2];
            Assert.Equal(new[] { "三", "三十", "三百", "さんびゃく" }, new[] { three.OnesKj, three.TensKj, three.HundsKj, three.HundsK });
            // さんびゃく does not follow the regular reading pattern, so its furigana takes the
            // exception colour.
            Assert.Equal(NumberChartRow.ExceptionColor, three.HundsFuriganaColor);
            Assert.Contains(Descendants(navigation.CurrentPage).OfType<Button>(), o => o.Text == "三百");
        }

        [Fact]
        public void LongFormChartShowsTheComputedPoliteForms()
        {
            var page = OpenChart<LongFormChart>("Verbs - Long Form");
            var rows = ((LongFormChartViewModel)page.BindingContext).RowDatas;
            // A godan verb and a する verb are both checked against the four polite forms.
            Assert.Equal(new[] { "読みます", "読みません", "読みました", "読みませんでした" }, Forms(rows, "読む"));
            Assert.Equal(new[] { "勉強します", "勉強しません", "勉強しました", "勉強しませんでした" }, Forms(rows, "勉強する"));
            Assert.Contains(Descendants(page).OfType<Label>(), o => o.Text == "食べませんでした");
        }

        [Fact]
        public void ShortFormChartShowsTheComputedPlainForms()
        {
            var page = OpenChart<ShortFormChart>("Verbs - Short Form");
            var rows = ((ShortFormChartViewModel)page.BindingContext).RowDatas;
            // Short-form rows fill three forms and leave Form4 null.
            Assert.Equal(new[] { "読まない", "読んだ", "読まなかった", null }, Forms(rows, "読む"));
            Assert.Equal(new[] { "会わない", "会った", "会わなかった", null }, Forms(rows, "会う"));
            Assert.Contains(Descendants(page).OfType<Label>(), o => o.Text == "来ない");
        }

        [Fact]
        public void TeFormChartShowsTheComputedTeForms()
        {
            var page = OpenChart<TFormChart>("Verbs - て Form");
            var rows = ((TeFormChartViewModel)page.BindingContext).RowDatas;
            // The て-form rows fill only the first two columns. 行く is checked because it gives 行って,
            // not the ending that 読む takes.
            Assert.Equal(new[] { "読んで", "読んでいます", null, null }, Forms(rows, "読む"));
            Assert.Equal(new[] { "行って", "行っています", null, null }, Forms(rows, "行く"));
            Assert.Contains(Descendants(page).OfType<Label>(), o => o.Text == "食べて");
        }

        /// <summary>
        /// Returns Form1 to Form4 of the single row for the verb, in order, so a test can compare
        /// them as one array.
        /// </summary>
        static string[] Forms(List<VerbChartRow> rows, string verb)
        {
            var row = rows.Single(o => o.Verb == verb);
            return new[] { row.Form1, row.Form2, row.Form3, row.Form4 };
        }

        /// <summary>
        /// Opens the chart list, taps the row whose title matches as a user would, and waits for a
        /// page of type T. FindIndex gives -1 for a title not in the list.
        /// </summary>
        T OpenChart<T>(string title) where T : Page
        {
            var charts = (ChartsListViewModel)navigation.Push(new ChartsListPage(3)).BindingContext;
            var listView = Descendants(navigation.CurrentPage).OfType<ListView>().Single();
            listView.NotifyRowTapped(charts.RowDatas.FindIndex(o => o.Title == title));
            return Wait(() => navigation.CurrentPage as T);
        }
    }
}
