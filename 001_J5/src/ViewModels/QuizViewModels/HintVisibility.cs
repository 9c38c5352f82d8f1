/*
 * Four named degrees of hint visibility, running from fully shown to hidden.
 */
namespace J5.ViewModels.QuizViewModels
{
    public enum HintVisibility
    {
        Show,
        Partial,
        AlmostHidden,
        Hidden
    }
}
