/*
 * Asks the default CloudKit container for the current iCloud user's record id. Request returns at
 * once. ReceivedEvent later carries the record name, or null when the fetch reports an error.
 */
using System;
using CloudKit;
using J5.EventArguments;
using J5.InjectedInterfaces;

namespace J5.iOS.InjectionClasses
{
    public class UniqueIDHelper : IUniqueID
    {
        public event EventHandler<UniqueIDReceivedEventArgs> ReceivedEvent;

        public void Request()
        {
            CKContainer.DefaultContainer.FetchUserRecordId((recordId, error) =>
            {
                ReceivedEvent?.Invoke(this, new UniqueIDReceivedEventArgs(error == null ? recordId.RecordName : null));
            });
        }
    }
}
