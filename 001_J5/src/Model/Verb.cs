/*
 * Holds a verb's dictionary form, type, usage note and five English forms, and fills Forms by
 * handing the finished object to VerbForms.GetConjugationsForVerb.
 */
using System.Collections.Generic;

namespace J5.Model
{
    public class Verb
    {
        public List<VerbForm> Forms = new List<VerbForm>();
        public string DictionaryForm;
        public VerbType VerbType;

        public string EngInfinitive;
        public string EngThirdPerson;
        public string EngPastSimple;
        public string EngPastParticiple;
        public string EngGerund;

        public string usageInfo;

        public Verb(string dictionaryForm, VerbType verbType, string usageInfo, string engInfinitive, string engThirdPerson, string engPastSimple, string engPastParticiple, string engGerund)
        {
            DictionaryForm = dictionaryForm;
            VerbType = verbType;
            this.usageInfo = usageInfo;
            EngInfinitive = engInfinitive;
            EngThirdPerson = engThirdPerson;
            EngPastSimple = engPastSimple;
            EngPastParticiple = engPastParticiple;
            EngGerund = engGerund;
            // Runs last so the generator sees every field already assigned. Its result replaces
            // the empty list from the field initializer.
            Forms = VerbForms.GetConjugationsForVerb(this);
        }
    }
}
