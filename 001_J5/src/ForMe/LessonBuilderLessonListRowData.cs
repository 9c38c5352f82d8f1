/*
 * Row data for a vocab list, bindable through ViewModelBase.
 */
using GalaSoft.MvvmLight;
using WebModels;
using Xamarin.Forms;

namespace J5.ForMe
{
    public class LessonBuilderLessonListRowData : ViewModelBase
    {
        public LessonBuilderLessonListRowData(string title, Vocab vocab, Color textColor)
        {
            Title = title;
            Vocab = vocab;
            TextColor = textColor;
        }

        public string Title { get; }
        public Vocab Vocab { get; }
        public Color TextColor { get; }
        public string Warning { get; set; }

        /// <summary>
        /// Warning's setter does not notify, so callers set it and then call StatusChanged to
        /// refresh the binding.
        /// </summary>
        public void StatusChanged()
        {
            RaisePropertyChanged(nameof(Warning));
        }
    }
}
