/*
 * Wraps one SIP phone line with its audio devices and tracks a single current call through the
 * volatile state field. Connect moves the state from Disconnected through Connecting to Connected
 * by opening the audio devices and waiting for registration. Call, AcceptCall, ConnectAudioDevices
 * and EndCall move it through Calling and Talking and back to Connected, and Disconnect tears
 * everything down. Incoming calls come from the SIP library's observable and are either rejected
 * or published to IncomingCalls, depending on the state. The internal methods let call objects
 * change the state and use the audio devices, which exist only between a successful Connect and
 * Disconnect.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Threading;
using JetBrains.Annotations;
using log4net;
using Ozeki.Network;
using Ozeki.VoIP;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Exceptions;
using Brarovo.Softphone.Extensions;
using MDKeepAliveMode = Brarovo.Data.KeepAliveMode;
using MDNatTraversalMethod = Brarovo.Data.NatTraversalMethod;

namespace Brarovo.Softphone
{
    /// <summary>
    /// Софтфон: SIP-линия учётной записи, аудиоустройства и текущий звонок.
    /// События звонков приходят на поток SIP; перевести их на UI поток должен подписчик.
    /// </summary>
    public sealed class Phone : IPhone
    {
        static readonly ILog Log = LogFactory.Instance.GetLogger<Phone>();
        static readonly TimeSpan DisposeTimeout = TimeSpan.FromSeconds(5);

        readonly ISoftPhone softPhone;
        readonly IPhoneLine phoneLine;
        /// <summary>
        /// These subjects live as long as the object, so subscribers keep their subscription across
        /// Disconnect and a later Connect.
        /// </summary>
        readonly Subject<IIncomingPhoneCall> incomingCalls = new Subject<IIncomingPhoneCall>();
        readonly Subject<bool> microphoneMutedChanged = new Subject<bool>();
        readonly IDisposable incomingCallsSubscription;
        AudioDevices audioDevices;
        IDisposable microphoneMutedSubscription;
        PhoneCall currentCall;
        /// <summary>
        /// Volatile because OnIncomingCall reads it on the SIP thread while the public methods
        /// write it on the caller's thread.
        /// </summary>
        volatile PhoneState state = PhoneState.Disconnected;

        /// <summary>
        /// Создает софтфон учётной записи SIP-сервера
        /// </summary>
        /// <param name="serverHost">Адрес SIP-сервера</param>
        /// <param name="serverPort">Порт SIP-сервера</param>
        /// <param name="userName">Имя (номер) учётной записи</param>
        /// <param name="password">Пароль учётной записи</param>
        /// <param name="displayName">Отображаемое имя</param>
        /// <param name="natTraversalMethod">Способ прохождения NAT</param>
        /// <param name="keepAliveMode">Способ поддержания регистрации</param>
        public Phone([NotNull] string serverHost, int serverPort, [NotNull] string userName, string password, string displayName,
            MDNatTraversalMethod natTraversalMethod, MDKeepAliveMode keepAliveMode)
        {
            softPhone = SoftPhoneFactory.CreateSoftPhone();
            phoneLine = softPhone.CreatePhoneLine(new PhoneLineConfiguration(new SIPAccount(displayName, userName, password, serverHost, serverPort))
            {
                NatConfig = new NatConfiguration(natTraversalMethod.ToOzeki()) { AutoDetect = natTraversalMethod.UseAutoNatDetect() },
                KeepAliveMode = keepAliveMode.ToOzeki(),
                SourceIdentifier = new InviteCallSourceIdentifier()
            });
            // Subscribed once for the object's lifetime and disposed only in Dispose.
            incomingCallsSubscription = softPhone.IncomingCallObservable().Subscribe(OnIncomingCall);
        }

        public IObservable<IIncomingPhoneCall> IncomingCalls
        {
            get { return incomingCalls; }
        }

        public PhoneState State
        {
            get { return state; }
        }

        public IObservable<bool> MicrophoneMutedChanged
        {
            get { return microphoneMutedChanged; }
        }

        /// <summary>
        /// Открыть аудиоустройства и зарегистрировать линию на сервере.
        /// </summary>
        /// <exception cref="DeviceNotFoundException">Аудиоустройство не найдено</exception>
        /// <exception cref="ConnectionException">Сервер отказал в регистрации или не ответил за отведённое время</exception>
        public void Connect(TimeSpan timeout)
        {
            // Only a disconnected phone can connect, so Connect while connecting or connected
            // throws.
            if (state != PhoneState.Disconnected) { throw new InvalidOperationException(); }

            state = PhoneState.Connecting;
            try
            {
                // The timeout bounds only the opening of the audio devices, and the token source
                // is disposed right after. The registration wait below gets the full timeout
                // again, so Connect can take about twice the timeout, for example 10 s plus 10 s.
                using (var cancellation = new CancellationTokenSource(timeout))
                {
                    audioDevices = new AudioDevices(cancellation.Token);
                }
                // Forwards mute changes of the new devices into the long-lived subject.
                microphoneMutedSubscription = audioDevices.MicrophoneMutedChangedObservable.Subscribe(microphoneMutedChanged);

                // The task subscribes before RegisterPhoneLine so that a quick success or error
                // state cannot be missed, and it completes on whichever of the two comes first.
                var registration = phoneLine.StateObservable()
                    .FirstAsync(regState => regState == RegState.RegistrationSucceeded || regState == RegState.Error)
                    .ToTask();
                softPhone.RegisterPhoneLine(phoneLine);
                if (!registration.Wait(timeout)) { throw new ConnectionException("registration timed out"); }
                // Any result other than success here is Error, and its name becomes the exception
                // message.
                if (registration.Result != RegState.RegistrationSucceeded) { throw new ConnectionException(registration.Result.ToString()); }
            }
            catch (Exception)
            {
                // Any failure, including a missing audio device, rolls back the line, the devices
                // and the state before rethrowing, so Connect can be tried again.
                softPhone.UnregisterPhoneLine(phoneLine);
                ReleaseAudioDevices();
                state = PhoneState.Disconnected;
                throw;
            }
            state = PhoneState.Connected;
            Log.InfoFormat("Phone line of {0} registered at {1}:{2}", phoneLine.SIPAccount.UserName,
                phoneLine.SIPAccount.DomainServerHost, phoneLine.SIPAccount.DomainServerPort);
        }

        /// <summary>
        /// Завершить текущий звонок, снять регистрацию линии и закрыть аудиоустройства.
        /// </summary>
        public void Disconnect(TimeSpan timeout)
        {
            // Disconnecting a phone that is already disconnected does nothing, which lets Dispose
            // call this unconditionally.
            if (state == PhoneState.Disconnected) { return; }

            state = PhoneState.Disconnecting;
            if (currentCall != null)
            {
                currentCall.Dispose();
                currentCall = null;
            }
            var unregistration = phoneLine.StateObservable().FirstAsync(regState => regState == RegState.NotRegistered).ToTask();
            softPhone.UnregisterPhoneLine(phoneLine);
            // A timeout is only logged; the devices are released and the state reset anyway.
            if (!unregistration.Wait(timeout)) { Log.Warn("Phone line unregistration timed out."); }
            ReleaseAudioDevices();
            state = PhoneState.Disconnected;
        }

        public IOutcomingPhoneCall Call(string number)
        {
            if (number == null) { throw new ArgumentNullException("number"); }
            // Calls start only from Connected, so there is never more than one current call.
            if (state != PhoneState.Connected) { throw new InvalidOperationException(); }

            var ozCall = softPhone.CreateCallObject(phoneLine, number);
            var call = new OutcomingPhoneCall(this, ozCall);
            currentCall = call;
            // The state becomes Calling before Start, so an incoming call that arrives in the
            // meantime is rejected by OnIncomingCall.
            state = PhoneState.Calling;
            ozCall.Start();
            return call;
        }

        public void EnsureMicrophoneMuted(bool muted)
        {
            audioDevices.EnsureMicrophoneMuted(muted);
        }

        public void Dispose()
        {
            // Disconnect runs first because it still needs the line and the SIP library, which are
            // shut down after it.
            Disconnect(DisposeTimeout);
            incomingCallsSubscription.Dispose();
            phoneLine.Dispose();
            softPhone.Close();
        }

        /// <summary>
        /// Входящий звонок. Пока телефон занят другим звонком (или не подключен), звонок отклоняется.
        /// </summary>
        void OnIncomingCall(Ozeki.VoIP.IPhoneCall call)
        {
            // Only a connected, idle phone offers calls; in Connecting, Calling, Talking or
            // Disconnecting the call is rejected and logged.
            if (state != PhoneState.Connected)
            {
                Log.InfoFormat("Incoming call from {0} rejected: the phone is {1}.", call.OtherParty, state);
                call.Reject();
                return;
            }
            incomingCalls.OnNext(new IncomingPhoneCall(this, call));
        }

        internal void AcceptCall([NotNull] IncomingPhoneCall call)
        {
            if (state != PhoneState.Connected) { throw new InvalidOperationException(); }

            // As with Call, accepting makes this the current call and blocks further incoming
            // calls.
            currentCall = call;
            state = PhoneState.Calling;
        }

        internal void EndCall()
        {
            currentCall = null;
            // Returns to Connected so that the next call can be made or accepted.
            state = PhoneState.Connected;
        }

        internal void ActivateAudioDevices()
        {
            audioDevices.Activate();
        }

        internal void ConnectAudioDevices([NotNull] ICall call)
        {
            audioDevices.Connect(call);
            state = PhoneState.Talking;
        }

        internal void DisconnectAudioDevices()
        {
            audioDevices.Disconnect();
        }

        internal void PlayRingtone([NotNull] ICall call)
        {
            audioDevices.PlayRingtone(call);
        }

        internal void StopRingtone()
        {
            audioDevices.StopRingtone();
        }

        internal void PlayRingback([NotNull] ICall call)
        {
            audioDevices.PlayRingback(call);
        }

        internal void StopRingback()
        {
            audioDevices.StopRingback();
        }

        void ReleaseAudioDevices()
        {
            // Both fields can be null after a failed Connect, so each is checked and cleared,
            // which makes repeated calls harmless.
            if (microphoneMutedSubscription != null)
            {
                microphoneMutedSubscription.Dispose();
                microphoneMutedSubscription = null;
            }
            if (audioDevices != null)
            {
                audioDevices.Dispose();
                audioDevices = null;
            }
        }
    }
}
