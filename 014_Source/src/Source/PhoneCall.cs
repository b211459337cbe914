/*
 * Base for a call wrapper that ties the library call's state events to the phone's audio and call
 * handling. The constructor subscribes to one shared state stream three ways. On Answered it
 * activates, connects and unmutes audio. After Answered, a terminal state disconnects audio and
 * ends the call. Before Answered, a rejection ends the call while the phone is still Calling.
 * Dispose runs the subclass's Terminate and then releases all subscriptions.
 */
using System;
using System.Diagnostics;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using JetBrains.Annotations;
using Ozeki.VoIP;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Exceptions;
using Brarovo.Softphone.Extensions;

namespace Brarovo.Softphone
{
    abstract class PhoneCall : IPhoneCall
    {
        protected static readonly log4net.ILog Log = log4net.LogManager.GetLogger(typeof(PhoneCall));

        readonly CompositeDisposable resources = new CompositeDisposable();
        readonly Phone phone;
        readonly Ozeki.VoIP.IPhoneCall call;
        readonly IObservable<CallState> stateChanges;
        bool disposed;

        protected PhoneCall([NotNull] Phone phone, [NotNull] Ozeki.VoIP.IPhoneCall call)
        {
            if (phone == null) { throw new ArgumentNullException("phone"); }
            if (call == null) { throw new ArgumentNullException("call"); }

            this.phone = phone;
            this.call = call;
            // Publish with RefCount lets the three subscriptions below share a single handler on
            // the library event.
            stateChanges = call.CallStateObservable().Publish().RefCount();

            const CallState connectedState = CallState.Answered;
            var connectedStates = stateChanges.Where(state => state == connectedState);
            AddDisposable(connectedStates.Subscribe(_ =>
            {
                try
                {
                    phone.ActivateAudioDevices();
                    phone.ConnectAudioDevices(call);
                    phone.EnsureMicrophoneMuted(false);
                }
                catch (MediaException)
                {
                    Log.Debug("Force call end because audio devices are not initialized.");
                    // If audio cannot start, the call is ended through the subclass's Terminate.
                    Terminate();
                }
            }));

            // SkipWhile ignores everything before the first Answered. For example, Ringing then
            // Rejected never reaches this handler, while Answered then Completed fires it once, at
            // Completed.
            var disconnectedStates = stateChanges.SkipWhile(state => state != connectedState).Where(state => state.In(CallState.Completed, CallState.Error, CallState.Rejected));
            AddDisposable(disconnectedStates.Subscribe(_ =>
            {
                phone.DisconnectAudioDevices();
                phone.EndCall();
            }));

            // TakeWhile completes at the first Answered, so only a rejection before answering
            // reaches this handler, and it ends the call only if the phone is still Calling.
            var interruptedStates = stateChanges.TakeWhile(state => state != connectedState).Where(state => state == CallState.Rejected);
            AddDisposable(interruptedStates.Subscribe(_ =>
            {
                if (phone.State == PhoneState.Calling)
                {
                    phone.EndCall();
                }
            }));
        }
        public void Dispose()
        {
            if (disposed) { return; }
            // Terminate runs before the subscriptions are disposed, so state changes it raises
            // while running can still reach the handlers; the disposed flag turns repeat calls
            // into no-ops.
            Terminate();
            resources.Dispose();
            disposed = true;
        }

        public IObservable<CallState> StateChanges
        {
            get { return stateChanges; }
        }

        public SIPAddress Party
        {
            get { return call.OtherParty; }
        }

        public string CallId
        {
            get { return call.CallID; }
        }


        [NotNull]
        protected Ozeki.VoIP.IPhoneCall Call { get { return call; } }

        [NotNull]
        protected Phone Phone { get { return phone; } }


        protected abstract void Terminate();


        [NotNull]
        protected T AddDisposable<T>([NotNull] T resource) where T : IDisposable
        {
            resources.Add(resource);
            return resource;
        }
    }
}
