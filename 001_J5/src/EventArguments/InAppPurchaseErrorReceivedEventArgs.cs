/*
 * Event data carrying the message of an in-app purchase error.
 */
using System;

namespace J5.EventArguments
{
    public class InAppPurchaseErrorReceivedEventArgs : EventArgs
    {
        public InAppPurchaseErrorReceivedEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
