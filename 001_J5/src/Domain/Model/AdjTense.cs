/*
 * Lists the adjective forms used for conjugation practice, each tagged with a DisplayText label to
 * show on screen. The explicit numbers 0 to 15 fix each member's integer value, so reordering
 * members won't change stored or compared values.
 */
using J5.Extensions;

namespace J5.Model
{
    public enum AdjTense
    {
        [DisplayText("Dictionary Form")]
        dictionary = 0,
        [DisplayText("Polite - Present, Affirmative")]
        longFormPos = 1,
        [DisplayText("Polite - Present, Negative")]
        longFormNeg = 2,
        /// <summary>
        /// Keigo appears only in negative forms: present here and past at keigoPastNeg. There is no
        /// affirmative keigo member.
        /// </summary>
        [DisplayText("Keigo - Present, Negative")]
        keigoNeg = 3,
        [DisplayText("Polite - Past, Affirmative")]
        longFormPastPos = 4,
        [DisplayText("Polite - Past, Negative")]
        longFormPastNeg = 5,
        [DisplayText("Keigo - Past, Negative")]
        keigoPastNeg = 6,
        [DisplayText("て Form")]
        teForm = 7,
        [DisplayText("Short - Present, Positive")]
        shortPos = 8,
        [DisplayText("Short - Present, Negative")]
        shortNeg = 9,
        [DisplayText("Short - Past, Positive")]
        shortPastPos = 10,
        [DisplayText("Short - Past, Negative")]
        shortPastNeg = 11,
        [DisplayText("Connector")]
        connector = 12,
        [DisplayText("Stem")]
        stem = 13,
        [DisplayText("Seems")]
        seems = 14,
        [DisplayText("Doesn't Seem")]
        seemsNeg = 15,
    }
}
