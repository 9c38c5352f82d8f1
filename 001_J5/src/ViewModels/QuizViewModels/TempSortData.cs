/*
 * Pairs a w with the bracketed text that follows kj inside w.J.
 */
using J5.Model.SQLEntities;

namespace J5.ViewModels.QuizViewModels
{
    public class TempSortData
    {
        public string Reading;
        public W w;

        public TempSortData(W w, string kj)
        {
            this.w = w;

            int start = w.J.IndexOf(kj);
            int end = w.J.IndexOf("]", start);
            // Example: w.J = "X[yz]" and kj = "X" give start 0 and end 4, so Substring(2, 2)
            // yields "yz". kj must occur in w.J, or IndexOf with a start of -1 throws.
            Reading = w.J.Substring(start + 2, (end - start) - 2).Replace("[", "").Replace("]", "");
        }
    }
}
