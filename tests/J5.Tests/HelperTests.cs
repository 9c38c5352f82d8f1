/*
 * Unit tests of the text helpers on fixed inputs, with no app started. They cover conjugation of W
 * rows, Verb and Adjective forms, kana and kanji checks, furigana parsing, marked formatted
 * strings, stroke relatives and reading splits. They share no app state, so the class is not in
 * the App collection.
 */
using System.Linq;
using J5.ForMe;
using J5.Helpers;
using J5.Model;
using J5.Model.SQLEntities;
using Xamarin.Forms;
using Xunit;

namespace J5.Tests
{
    public class HelperTests
    {
        [Fact]
        public void ConjugationHelperConjugatesByVerbType()
        {
            // In J, [..] holds the reading of the kanji before it, and '.' separates the stem from
            // the ending that changes.
            var kaku = new W { KJ = "書く", J = "書[か].く", TYPE = "uVerb" };
            Assert.Equal("書[か].きます", ConjugationHelper.GetConjugation(kaku, "ます"));
            Assert.Equal("書[か].いて", ConjugationHelper.GetConjugation(kaku, "て"));
            // 行く is expected to give って for て, not the いて that 書く gives.
            Assert.Equal("行[い].って", ConjugationHelper.GetConjugation(new W { KJ = "行く", J = "行[い].く", TYPE = "uVerb" }, "て"));
            Assert.Equal("食[た]べ.ない", ConjugationHelper.GetConjugation(new W { KJ = "食べる", J = "食[た]べ.る", TYPE = "ruVerb" }, "ない"));
            // A W with no TYPE comes back unchanged.
            Assert.Equal("はい", ConjugationHelper.GetConjugation(new W { J = "はい" }, "ます"));
        }

        [Fact]
        public void VerbAndAdjectiveFormsFollowTheirType()
        {
            var yomu = new Verb("読む", VerbType.GoDan, "", "read", "reads", "read", "read", "reading").Forms.Select(f => f.J).ToList();
            Assert.Contains("読みます", yomu);
            Assert.Contains("読んで", yomu);
            Assert.Contains("食べられる", new Verb("食べる", VerbType.Ichidan, "", "eat", "eats", "ate", "eaten", "eating").Forms.Select(f => f.J));
            Assert.Contains("勉強して", new Verb("勉強する", VerbType.Suru, "", "study", "studies", "studied", "studied", "studying").Forms.Select(f => f.J));
            Assert.Contains("寒かったです", new Adjective("寒い", "cold", AdjType.い).Forms.Select(f => f.J));
            Assert.Contains("元気じゃないです", new Adjective("元気", "healthy", AdjType.な).Forms.Select(f => f.J));
        }

        [Fact]
        public void KanaHelperTellsKanaFromKanji()
        {
            Assert.True("食べる".IsSingleKjWord());
            Assert.True(KanaHelper.IsMultiKjWord("日本語"));
            Assert.True(KanaHelper.IsKanaOnlyWord("はい"));
            Assert.Equal("食物", "食べ物".StringWithoutKanas());
            Assert.Equal("べ", KanaHelper.StringWithoutKanjis("食べ物"));
            Assert.Equal("こーひー", "コーヒー".ConvertKataToHira());
        }

        [Fact]
        public void FuriganaHelperSplitsKanjiAndReadings()
        {
            Assert.Equal("一万", FuriganaHelper.KanjiFromFuriganaString("一[いち]万[まん]"));
            Assert.Equal("いちまん", FuriganaHelper.KanaFromFuriganaString("一[いち]万[まん]"));
            Assert.Equal("¡た¿べる", FuriganaHelper.KanaShowWithBrackets("食[た]べる"));
            // The kana-only は becomes a part with an empty Kj and は as its K.
            var parts = FuriganaHelper.GetFuriganaData("私[わたし]は学[がく]生[せい]", Color.White);
            Assert.Equal(new[] { "私", "", "学", "生" }, parts.Select(p => p.Kj));
            Assert.Equal(new[] { "わたし", "は", "がく", "せい" }, parts.Select(p => p.K));
        }

        [Fact]
        public void FormattedStringHelperColoursMarkedParts()
        {
            var spans = FormattedStringHelper.GetFormattedString("＜二＞{時}", "font", 20, Color.White).Spans;
            Assert.Equal("二時", string.Concat(spans.Select(s => s.Text)));
            // The ＜＞ and {} marks are dropped from the text and give the two characters different
            // colours.
            Assert.NotEqual(spans.First(s => s.Text == "二").TextColor, spans.First(s => s.Text == "時").TextColor);
        }

        [Fact]
        public void RelativeMakerRelatesStrokes()
        {
            // The middle stroke "[;]" has no points.
            Assert.Equal("[S1;E1,S1e|S2,S1s,E1w;E2,S1s,S1e]", RelativeMaker.Make("[100,100;100,500],[;],[900,100;900,500]"));
        }

        [Fact]
        public void WordReadingHelperSplitsReadingAtTheKanji()
        {
            var helper = new WordReadingHelper();
            // The dot goes where the kanji's reading ends and kana follow: 食べる gives た.べる, お茶
            // gives お.ちゃ, and 今日, which is all kanji, gets no dot.
            Assert.Equal("た.べる", helper.SetReadingForWord("食べる", "たべる"));
            Assert.Equal("お.ちゃ", helper.SetReadingForWord("お茶", "おちゃ"));
            Assert.Equal("きょう", helper.SetReadingForWord("今日", "きょう"));
            // A katakana tail is split off the same way, giving や.こう.バス.
            Assert.Equal("や.こう.バス", helper.SetReadingForWord("夜行バス", "やこうバス"));
        }
    }
}
