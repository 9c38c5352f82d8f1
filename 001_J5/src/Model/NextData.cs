/*
 * Bundles a word, its progress, a quiz mode and the quiz direction for the next question, plus a
 * draw level. The draw level comes from the English-to-kana level unless given explicitly. Both
 * constructors log the word's KJ and that level.
 */
using J5.Model.SQLEntities;

namespace J5.Model
{
    public class NextData
    {
        public W W;
        public Prog Prog;
        public QuizMode Mode;
        public bool EToK;
        public int DrawLevel;
        public NextData(W w, Prog prog, QuizMode mode, bool eToK)
        {
            this.W = w;
            this.Prog = prog;
            this.Mode = mode;
            this.EToK = eToK;
            // Reads w.KJ and prog.ETOK_LEVEL, so w and prog must not be null.
            App.Output($"{w.KJ} - {prog.ETOK_LEVEL}");
            this.DrawLevel = prog.ETOK_LEVEL;
        }
        public NextData(W w, Prog prog, QuizMode mode, bool eToK, int drawLevel)
        {
            this.W = w;
            this.Prog = prog;
            this.Mode = mode;
            this.EToK = eToK;
            App.Output($"{w.KJ} - {prog.ETOK_LEVEL}");
            this.DrawLevel = drawLevel;
        }
    }
}
