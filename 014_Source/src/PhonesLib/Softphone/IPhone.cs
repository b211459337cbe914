/*
 * Declares a disposable softphone contract: connect or disconnect within a timeout, place calls by
 * number, observe incoming calls and microphone mute changes, and read the current state.
 */
using System;
using JetBrains.Annotations;
using Ozeki.VoIP;

namespace Brarovo.Softphone
{
    public interface IPhone : IDisposable
    {
        [NotNull]
        IObservable<IIncomingPhoneCall> IncomingCalls { get; }

        PhoneState State { get; }

        void Connect(TimeSpan timeout);

        void Disconnect(TimeSpan timeout);

        [NotNull]
        IOutcomingPhoneCall Call([NotNull] string number);

        IObservable<Boolean> MicrophoneMutedChanged { get; }

        void EnsureMicrophoneMuted(Boolean muted);
    }

    /// <summary>
    /// One enum holds both the connection lifecycle and the call activity values.
    /// </summary>
    public enum PhoneState
    {
        Connecting,
        Connected,
        Disconnecting,
        Disconnected,
        Calling,
        Talking
    }
}
