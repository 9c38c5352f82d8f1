/*
 * Seven modes, explicitly numbered 0 to 6, with na at zero.
 */
namespace J5.Views.QuizViews.AnswerViews
{
    public enum QuestionMode
    {
        na = 0,
        eng = 1,
        j = 2,
        k = 3,
        singleKj = 4,
        multiKj = 5,
        usage = 6
    }
}
