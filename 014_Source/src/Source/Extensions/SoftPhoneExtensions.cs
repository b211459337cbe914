/*
 * Exposes the softphone's IncomingCall event as an observable of the arriving library calls, taken
 * from each event's Item; subscribing attaches a handler and disposing detaches it.
 */
using System;
using JetBrains.Annotations;
using Ozeki.Media;
using Ozeki.VoIP;

namespace Brarovo.Softphone.Extensions
{
    static class SoftPhoneExtensions
    {
        [NotNull]
        public static IObservable<Ozeki.VoIP.IPhoneCall> IncomingCallObservable([NotNull] this ISoftPhone phone)
        {
            return System.Reactive.Linq.Observable.FromEvent<EventHandler<VoIPEventArgs<Ozeki.VoIP.IPhoneCall>>, Ozeki.VoIP.IPhoneCall>(
                handler => (_, e) => handler(e.Item),
                h => phone.IncomingCall += h,
                h => phone.IncomingCall -= h);
        }
    }
}
