/*
 * Tracks an outgoing call. Every state change is logged, and the ringback tone plays while the
 * call is ringing and stops once it leaves that state. Terminate hangs up.
 */
using System;
using System.Reactive.Linq;
using JetBrains.Annotations;
using Ozeki.VoIP;

namespace Brarovo.Softphone
{
    sealed class OutcomingPhoneCall : PhoneCall, IOutcomingPhoneCall
    {
        public OutcomingPhoneCall([NotNull] Phone phone, [NotNull] Ozeki.VoIP.IPhoneCall call)
            : base(phone, call)
        {
            AddDisposable(StateChanges.Subscribe(state =>
                Log.DebugFormat("outcome call state changed: {0}", state)));

            // Only changes between ringing and not ringing pass, so repeated states neither
            // restart nor re-stop the tone. Publish().RefCount() shares one source subscription
            // between both branches.
            var outcomingStateChanges = StateChanges.DistinctUntilChanged(state => state.IsRinging()).Publish().RefCount();
            AddDisposable(outcomingStateChanges
                .Where(state => state.IsRinging())
                .Subscribe(_ => phone.PlayRingback(call)));
            AddDisposable(outcomingStateChanges
                .Where(state => !state.IsRinging())
                .Subscribe(state => phone.StopRingback()));
        }

        protected override void Terminate()
        {
            Call.HangUp();
        }
    }
}
