/*
 * Event data carrying a received unique id, which DB.RequestAndroidUniqueID ignores when null.
 */
using System;

namespace J5.EventArguments
{
    public class UniqueIDReceivedEventArgs : EventArgs
    {
        public UniqueIDReceivedEventArgs(string uniqueID)
        {
            UniqueID = uniqueID;
        }

        public string UniqueID { get; }
    }
}
