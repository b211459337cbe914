/*
 * Exposes a phone line's RegistrationStateChanged event as an observable of RegState, adding a
 * handler per subscription and removing it on dispose.
 */
using System;
using JetBrains.Annotations;
using Ozeki.VoIP;

namespace Brarovo.Softphone.Extensions
{
    static class PhoneLineExtensions
    {
        [NotNull]
        public static IObservable<RegState> StateObservable([NotNull] this IPhoneLine phoneLine)
        {
            return System.Reactive.Linq.Observable.FromEvent<EventHandler<RegistrationStateChangedArgs>, RegState>(
                handler => (_, e) => handler(e.State),
                h => phoneLine.RegistrationStateChanged += h,
                h => phoneLine.RegistrationStateChanged -= h);
        }
    }
}
