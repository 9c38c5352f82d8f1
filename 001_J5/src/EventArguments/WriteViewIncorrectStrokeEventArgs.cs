/*
 * Event data carrying the error message of an incorrect-stroke event.
 */
using System;

namespace J5.EventArguments
{
    public class WriteViewIncorrectStrokeEventArgs : EventArgs
    {
        public WriteViewIncorrectStrokeEventArgs(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }

        public string ErrorMessage { get; }
    }
}
