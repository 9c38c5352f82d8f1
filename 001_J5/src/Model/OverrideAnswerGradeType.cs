/*
 * Whether the next answer's grade is kept, forced correct or forced incorrect.
 */
namespace J5.Model
{
    public enum OverrideAnswerGradeType
    {
        None,
        SetAsCorrect,
        SetAsIncorrect
    }
}
