/*
 * Empty abstract base that places quiz sub-view models under QuizViewModelBase.
 */
namespace J5.ViewModels.QuizViewModels
{
    public abstract class QuizSubViewModel : QuizViewModelBase
    {
    }
}
