/*
 * Builds the rows of verb conjugation charts, one row per verb from a fixed list of six, each with
 * up to four conjugated forms chosen by tense. Each chart view model picks its tenses when it
 * calls MakeRows, and the order of the tenses passed becomes the order of Form1 to Form4.
 */
using System.Collections.Generic;
using System.Linq;
using J5.Extensions;
using J5.Model;
using J5.Model.SQLEntities;
using J5.Views.Charts;
using Xamarin.Forms;

namespace J5.ViewModels.Charts
{
    /// <summary>
    /// One chart line: a verb's dictionary form, its English infinitive, and its forms for the
    /// requested tenses.
    /// </summary>
    public class VerbChartRow
    {
        /// <summary>
        /// Shared by every chart. Rows come out in this order, so adding a verb here adds a row to
        /// all of the charts.
        /// </summary>
        static readonly List<Verb> chartVerbs = new List<Verb>
        {
            new Verb("読む", VerbType.GoDan, "を", "read", "reads", "read", "read", "reading"),
            new Verb("会う", VerbType.GoDan, "に", "meet", "meets", "met", "met", "meeting"),
            new Verb("行く", VerbType.GoDan, "に", "go", "goes", "went", "gone", "going"),
            new Verb("食べる", VerbType.Ichidan, "を", "eat", "eats", "ate", "eaten", "eating"),
            new Verb("勉強する", VerbType.Suru, "を", "study", "studies", "studied", "studied", "studying"),
            new Verb("来る", VerbType.Kuru, "に", "come", "comes", "came", "come", "coming"),
        };

        readonly List<string> forms;

        public VerbChartRow(Verb verb, VerbTense[] tenses)
        {
            Verb = verb.DictionaryForm;
            Eng = verb.EngInfinitive;
            // For each tense, takes the J of the first form with that tense, or "" when the verb
            // has none. The list length therefore equals tenses.Length.
            forms = tenses.Select(t => verb.Forms.FirstOrDefault(o => o.tense == t)?.J ?? "").ToList();
        }

        public static List<VerbChartRow> MakeRows(params VerbTense[] tenses) => chartVerbs.Select(o => new VerbChartRow(o, tenses)).ToList();

        public string Verb { get; }
        public string Eng { get; }
        /// <summary>
        /// Returns null when fewer tenses were passed than this slot needs. For example, with two
        /// tenses, Form3 and Form4 are null rather than empty.
        /// </summary>
        public string Form1 => forms.ElementAtOrDefault(0);
        public string Form2 => forms.ElementAtOrDefault(1);
        public string Form3 => forms.ElementAtOrDefault(2);
        public string Form4 => forms.ElementAtOrDefault(3);
    }

    public class LongFormChartViewModel : ViewModel
    {
        /// <summary>
        /// A field initializer, so the rows are built before the constructor body runs.
        /// </summary>
        public List<VerbChartRow> RowDatas { get; } = VerbChartRow.MakeRows(VerbTense.longFormPos, VerbTense.longFormNeg, VerbTense.longFormPastPos, VerbTense.longFormPastNeg);

        public LongFormChartViewModel(INavigation navigation) : base(navigation)
        {


        }
    }

    public class VerbPastTenseLongFormViewModel : ViewModel
    {
        public VerbPastTenseLongFormViewModel(INavigation navigation) : base(navigation)
        {


        }
    }


    public class AdjectiveChartViewModel : ViewModel
    {
        public AdjectiveChartViewModel(INavigation navigation) : base(navigation)
        {


        }
    }

    public class TeFormChartViewModel : ViewModel
    {
        /// <summary>
        /// Only two tenses are passed, so each row's Form3 and Form4 are null.
        /// </summary>
        public List<VerbChartRow> RowDatas { get; } = VerbChartRow.MakeRows(VerbTense.teForm, VerbTense.teFormInProgressPos);

        public TeFormChartViewModel(INavigation navigation) : base(navigation)
        {


        }
    }

    public class ShortFormChartViewModel : ViewModel
    {
        /// <summary>
        /// Three tenses are passed, so Form4 is null on every row.
        /// </summary>
        public List<VerbChartRow> RowDatas { get; } = VerbChartRow.MakeRows(VerbTense.shortFormPresentNeg, VerbTense.shortFormPastPos, VerbTense.shortFormPastNeg);

        public ShortFormChartViewModel(INavigation navigation) : base(navigation)
        {


        }
    }
}
