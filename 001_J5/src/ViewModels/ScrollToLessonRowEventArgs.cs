/*
 * Event data carrying the lesson row that is ready to learn, as the row to scroll to.
 */
using System;

namespace J5.ViewModels
{
	public class ScrollToLessonRowEventArgs : EventArgs
	{
		public ScrollToLessonRowEventArgs(LessonRowData readyToLearnLesson)
		{
			ReadyToLearnLesson = readyToLearnLesson;
		}

		public LessonRowData ReadyToLearnLesson { get; }
	}
}
