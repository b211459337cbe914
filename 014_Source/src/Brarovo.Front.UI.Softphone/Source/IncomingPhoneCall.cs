/*
 * Represents a call arriving from the other party. It starts the ringtone when the call begins
 * ringing and stops it once ringing ends. It ends the call by rejecting it while it is still
 * ringing and hanging up in any other state.
 */
using System;
using System.Reactive.Linq;
using JetBrains.Annotations;
using Ozeki.VoIP;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Extensions;

namespace Brarovo.Softphone
{
    sealed class IncomingPhoneCall : PhoneCall, IIncomingPhoneCall
    {
        public IncomingPhoneCall([NotNull] Phone phone, [NotNull] Ozeki.VoIP.IPhoneCall call)
            : base(phone, call)
        {
            AddDisposable(StateChanges.Subscribe(state =>
                Log.DebugFormat("income call state changed: {0}", state)));

            // DistinctUntilChanged on IsRinging passes only transitions, so consecutive ringing
            // states start the ringtone once. Publish with RefCount shares one upstream
            // subscription between the two handlers below.
            var incomingStateChanges = StateChanges.DistinctUntilChanged(state => state.IsRinging()).Publish().RefCount();
            AddDisposable(incomingStateChanges
                .Where(state => state.IsRinging())
                .Subscribe(_ => phone.PlayRingtone(call)));
            AddDisposable(incomingStateChanges
                .Where(state => !state.IsRinging())
                .Subscribe(state => phone.StopRingtone()));
        }

        public void Accept()
        {
            Phone.AcceptCall(this);
            Call.Answer();
        }

        protected override void Terminate()
        {
            if (Call.CallState != CallState.Ringing) Call.HangUp();
            else Call.Reject();
        }
    }
}
