/*
 * Platform service that reports a unique id through ReceivedEvent after Request is called.
 */
using System;
using J5.EventArguments;

namespace J5.InjectedInterfaces
{
    public interface IUniqueID
    {
        event EventHandler<UniqueIDReceivedEventArgs> ReceivedEvent;
        void Request();
    }
}
