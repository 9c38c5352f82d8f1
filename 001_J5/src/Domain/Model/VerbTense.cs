/*
 * Enumerates the verb forms offered for conjugation practice, numbered 0 to 27, each with a
 * DisplayText label for display. Some members share names and values with AdjTense, such as
 * dictionary at 0 and teForm at 7. Others drift apart: longFormPastPos is 3 here but 4 there, and
 * seems is 26 here but 14 there. So a number from one enum can't be read as the other.
 */
using System;
using J5.Extensions;

namespace J5.Model
{
    public enum VerbTense
    {
        [DisplayText("Dictionary Form")]
        dictionary = 0,
        /// <summary>
        /// These labels say "Long Form" where AdjTense uses "Polite" for members of the same names.
        /// </summary>
        [DisplayText("Long Form - Present, Affirmative")]
        longFormPos = 1,
        [DisplayText("Long Form - Present, Negative")]
        longFormNeg = 2,
        [DisplayText("Long Form - Past, Affirmative")]
        longFormPastPos = 3,
        [DisplayText("Long Form - Past, Negative")]
        longFormPastNeg = 4,
        [DisplayText("Long Form - Invitation")]
        longFormInvitation = 5,
        [DisplayText("Long Form - Offer")]
        longFormOffer = 6,
        [DisplayText("て Form")]
        teForm = 7,
        [DisplayText("て Form - In Progress - Pos")]
        teFormInProgressPos = 8,
        [DisplayText("て Form - In Progress - Neg")]
        teFormInProgressNeg = 9,
        [DisplayText("て Form - In Progress - Past Pos")]
        teFormInProgressPastPos = 10,
        [DisplayText("て Form - In Progress - Past Neg")]
        teFormInProgressPastNeg = 11,
        [DisplayText("Sentence Connector")]
        sentenceConnector = 12,
        [DisplayText("Verb Stem")]
        verbStem = 13,
        [DisplayText("Short Form - Present, Affirmative")]
        shortFormPresentPos = 14,
        [DisplayText("Short Form - Present, Negative")]
        shortFormPresentNeg = 15,
        [DisplayText("Short Form - Past, Affirmative")]
        shortFormPastPos = 16,
        [DisplayText("Short Form - Past, Negative")]
        shortFormPastNeg = 17,
        [DisplayText("tai - Present, Affirmative")]
        taiFormPresentPos = 18,
        [DisplayText("tai - Present, Negative")]
        taiFormPresentNeg = 19,
        [DisplayText("tai - Past, Affirmative")]
        taiFormPastPos = 20,
        [DisplayText("tai - Past, Negative")]
        taiFormPastNeg = 21,
        /// <summary>
        /// Potential forms run 22 to 25, covering polite and informal affirmatives and negatives.
        /// potentialSeems at 27 combines potential with seems.
        /// </summary>
        [DisplayText("Potential")]
        potential = 22,
        [DisplayText("Potential - Negative")]
        potentialNeg = 23,
        [DisplayText("Potential - Informal")]
        potentialInformal = 24,
        [DisplayText("Potential - Negative, Informal")]
        potentialInformalNeg = 25,
        [DisplayText("Seems")]
        seems = 26,
        [DisplayText("Potential - Seems")]
        potentialSeems = 27,
    }
}
