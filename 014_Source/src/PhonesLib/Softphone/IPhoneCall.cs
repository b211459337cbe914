/*
 * Declares a disposable call handle exposing the other party, a call identifier and a stream of
 * state changes.
 */
using System;
using JetBrains.Annotations;
using Ozeki.VoIP;

namespace Brarovo.Softphone
{
    public interface IPhoneCall : IDisposable
    {
        [NotNull]
        IObservable<CallState> StateChanges { get; }

        SIPAddress Party { get; }

        String CallId { get; }
    }
}
