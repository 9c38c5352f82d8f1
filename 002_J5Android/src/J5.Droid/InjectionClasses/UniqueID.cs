/*
 * Asks the user to pick an account of type "com.google" through the system chooser, which is
 * started for result under the given request code. Request itself returns nothing; UserIDReceived
 * raises ReceivedEvent with whatever address it is given.
 */
using System;
using Android.Accounts;
using Android.App;
using J5.EventArguments;
using J5.InjectedInterfaces;

namespace J5.Droid.InjectionClasses
{
    public class UniqueID : IUniqueID
    {
        public event EventHandler<UniqueIDReceivedEventArgs> ReceivedEvent;

        readonly Activity activity;
        readonly int requestCode;

        public UniqueID(Activity activity, int requestCode)
        {
            this.activity = activity;
            this.requestCode = requestCode;
        }

        public void Request()
        {
            var intent = AccountManager.NewChooseAccountIntent(null, null, new[] { "com.google" }, null, null, null, null);
            activity.StartActivityForResult(intent, requestCode);
        }

        public void UserIDReceived(string emailAddress)
        {
            ReceivedEvent?.Invoke(this, new UniqueIDReceivedEventArgs(emailAddress));
        }
    }
}
