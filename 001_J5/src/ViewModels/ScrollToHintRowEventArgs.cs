/*
 * Event data carrying the hints list row to scroll to.
 */
using System;

namespace J5.ViewModels
{
	public class ScrollToHintRowEventArgs : EventArgs
	{
		public ScrollToHintRowEventArgs(HintsListRow scrollToHint)
		{
			ScrollToHint = scrollToHint;
		}

		public HintsListRow ScrollToHint { get; }
	}
}
