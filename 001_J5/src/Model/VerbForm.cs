/*
 * Pairs the two strings J and E with the VerbTense they were generated for.
 */
namespace J5.Model
{
    public class VerbForm
    {
        public string J;
        public string E;
        public VerbTense tense;


        public VerbForm(string j, string e, VerbTense tense)
        {
            J = j;
            E = e;
            this.tense = tense;
        }
    }
}
