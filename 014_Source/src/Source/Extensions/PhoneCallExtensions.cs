/*
 * Turns the library call's CallStateChanged event into an observable of CallState; each
 * subscription attaches its own handler and detaches it when disposed.
 */
using JetBrains.Annotations;
using Ozeki.VoIP;

namespace Brarovo.Softphone.Extensions
{
    static class PhoneCallExtensions
    {
        [NotNull]
        public static System.IObservable<CallState> CallStateObservable([NotNull] this Ozeki.VoIP.IPhoneCall phoneCall)
        {
            return System.Reactive.Linq.Observable.FromEvent<System.EventHandler<CallStateChangedArgs>, CallState>(
                handler => (_, e) => handler(e.State),
                h => phoneCall.CallStateChanged += h,
                h => phoneCall.CallStateChanged -= h);
        }
    }
}
