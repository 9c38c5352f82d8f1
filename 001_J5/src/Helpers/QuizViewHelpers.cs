/*
 * Static shortcut that forwards word audio playback to QuizViewModelBase.
 */
using J5.Model.SQLEntities;
using J5.ViewModels.QuizViewModels;

namespace J5.Helpers
{
    public static class QuizViewHelpers
    {
        public static void PlayWordAudio(W w) => QuizViewModelBase.PlayWordAudio(w);
    }
}
