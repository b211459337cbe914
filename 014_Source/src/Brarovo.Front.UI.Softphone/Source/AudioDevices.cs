/*
 * Opens the default microphone and speaker when constructed and wires them through one
 * MediaConnector: microphone to mediaSender, and mediaReceiver to the speaker. Two looping WAV
 * players for ringtone and ringback also feed the speaker. Connect and Disconnect attach a call to
 * the sender and receiver and detach it, and isAttachedToCall decides which other methods may run:
 * tones and Activate only while detached, muting only while attached. A mute change raises a
 * private event, which is exposed as an observable of bool. Dispose releases the players, the
 * devices, the connector, the sender and the receiver.
 */
using System;
using System.Reactive;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading;
using JetBrains.Annotations;
using log4net;
using Ozeki.Media;
using Ozeki.VoIP;
using IOzPhoneCall = Ozeki.VoIP.IPhoneCall;
using Brarovo.Framework.Common;
using Brarovo.Softphone.Exceptions;

namespace Brarovo.Softphone
{
    /// <summary>EventArgs для изменения состояния микрофона</summary>
    public sealed class MutedChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Создает экземпляр EventArgs для изменения состояния микрофона
        /// </summary>
        /// <param name="muted">Замучен ли микрофон</param>
        public MutedChangedEventArgs(bool muted)
        {
            Muted = muted;
        }

        /// <summary>Замучен ли микрофон</summary>
        public bool Muted { get; private set; }
    }

    /// <summary>
    /// The constructor either ends with both devices started and the players connected, or releases
    /// the devices it had already obtained and rethrows.
    /// </summary>
    sealed class AudioDevices : IDisposable
    {
        static readonly ILog Log = LogFactory.Instance.GetLogger<AudioDevices>();

        /// <summary>Соединятель аудиоустройств</summary>
        readonly MediaConnector connector = new MediaConnector();
        /// <summary>Микрофон</summary>
        readonly Microphone microphone;
        /// <summary>Колонки</summary>
        readonly Speaker speaker;
        /// <summary>Отправитель аудио данных</summary>
        readonly PhoneCallAudioSender mediaSender = new PhoneCallAudioSender();
        /// <summary>Получатель аудио данных</summary>
        readonly PhoneCallAudioReceiver mediaReceiver = new PhoneCallAudioReceiver();
        /// <summary>Проигрыватель звонка</summary>
        WaveStreamPlayback ringtonePlayer;
        /// <summary>Проигрыватель обратного вызова</summary>
        WaveStreamPlayback ringbackPlayer;
        /// <summary>Состояние присоединения плееров к звонку</summary>
        bool isAttachedToCall;

        /// <summary>
        /// Создает экземпляр для работы с аудиоустройствами
        /// </summary>
        /// <param name="token">Токен отмены</param>
        /// <exception cref="DeviceNotFoundException">Аудиоустройство не найдено</exception>
        /// <exception cref="OperationCanceledException">Операция отменена</exception>
        public AudioDevices(CancellationToken token)
        {
            // If the token is cancelled, each check throws OperationCanceledException. That
            // exception passes through the catch below, so the caller never receives a half-built
            // instance that still holds open devices.
            try
            {
                // Получаем аудио микрофон и активируем
                microphone = Microphone.GetDefaultDevice();
                if (microphone == null) { throw new DeviceNotFoundException("Default microphone not found.", DeviceType.Microphone); }
                connector.Connect(microphone, mediaSender);
                microphone.Start();

                token.ThrowIfCancellationRequested();

                // Получаем аудио колонки и активируем
                speaker = Speaker.GetDefaultDevice();
                if (speaker == null) { throw new DeviceNotFoundException("Default speaker not found.", DeviceType.Speaker); }
                connector.Connect(mediaReceiver, speaker);
                speaker.Start();

                token.ThrowIfCancellationRequested();
            }
            catch (Exception)
            {
                // Fields that were not yet assigned are still null here, and the helpers skip
                // them. For example, if the speaker is not found, only the microphone is
                // disconnected and disposed.
                DisposeMicrophoneIfNeeded();
                DisposeSpeakerIfNeeded();
                // A bare rethrow keeps the original exception type, so the caller sees
                // DeviceNotFoundException or OperationCanceledException, as documented.
                throw;
            }
            Log.InfoFormat("Using “{0}” as default microphone and “{1}” as default speaker", microphone.DeviceInfo.ProductName, speaker.DeviceInfo.ProductName);

            // This runs only after both devices have succeeded, so speaker is non-null when the
            // players are connected to it.
            InitRingtones();
        }

        /// <summary>
        /// Инициализировать Ringtones
        /// </summary>
        void InitRingtones()
        {
            var ringbackStream = GetType().Assembly.GetManifestResourceStream("Brarovo.Softphone.Resources.ringback.wav");
            ringbackPlayer = new WaveStreamPlayback(ringbackStream, true, false);
            // The players stay connected to the speaker for the object's whole lifetime. Sound is
            // switched on and off only through the Play and Stop methods.
            connector.Connect(ringbackPlayer, speaker);

            var ringtoneStream = GetType().Assembly.GetManifestResourceStream("Brarovo.Softphone.Resources.ringtone.wav");
            ringtonePlayer = new WaveStreamPlayback(ringtoneStream, true, false);
            connector.Connect(ringtonePlayer, speaker);
        }

        /// <summary>
        /// Воспроизвести мелодию звонка.
        /// </summary>
        /// <param name="call">Звонок, для которого осуществляется действие.</param>
        public void PlayRingtone([NotNull] ICall call)
        {
            if (call == null) { throw new ArgumentNullException("call"); }
            // A ringtone is refused while a call is attached. The call argument is checked for
            // null and not used otherwise.
            if (isAttachedToCall) { throw new InvalidOperationException(); }

            // A repeated Play while the tone is already streaming does nothing, so callers may
            // invoke it freely.
            if (ringtonePlayer.IsStreaming) { return; }
            ringtonePlayer.Start();
        }

        /// <summary>
        /// Остановить воспроизведения мелодии звонка.
        /// </summary>
        public void StopRingtone()
        {
            // The Stop methods skip the attachment check, so a tone started before Connect can
            // still be stopped after the call is attached.
            if (!ringtonePlayer.IsStreaming) { return; }
            ringtonePlayer.Stop();
        }

        /// <summary>
        /// Воспроизвести мелодию обратного вызова.
        /// </summary>
        /// <param name="call">Звонок, для которого осуществляется действие.</param>
        public void PlayRingback([NotNull] ICall call)
        {
            if (call == null) { throw new ArgumentNullException("call"); }
            // Ringback follows the same rules as the ringtone: refused during an attached call,
            // and a no-op if already streaming.
            if (isAttachedToCall) { throw new InvalidOperationException(); }

            if (ringbackPlayer.IsStreaming) { return; }
            ringbackPlayer.Start();
        }

        /// <summary>
        /// Остановить воспроизведения мелодии звонка.
        /// </summary>
        public void StopRingback()
        {
            if (!ringbackPlayer.IsStreaming) { return; }
            ringbackPlayer.Stop();
        }

        /// <summary>
        /// Активировать устройства.
        /// </summary>
        /// <exception cref="MediaException">Аудиоустройство не найдено.</exception>
        public void Activate()
        {
            if (isAttachedToCall) { throw new InvalidOperationException(); }

            try
            {
                // Only stopped devices are restarted, and devices that are already running are
                // left as they are.
                if (microphone.State == CaptureState.Stopped) { microphone.Start(); }
                if (speaker.State == PlaybackState.Stopped) { speaker.Start(); }
            }
            catch (Ozeki.Common.MediaException e)
            {
                Log.WarnFormat("Can't activate audio devices: {0}.", e.Message);
                // The library exception is replaced by the project's MediaException. Its message
                // survives only in the log.
                throw new MediaException();
            }
        }

        /// <summary>
        /// Подключить заданный звонок к аудиоустройствам.
        /// </summary>
        /// <param name="call">Звонок.</param>
        public void Connect([NotNull] ICall call)
        {
            if (call == null) { throw new ArgumentNullException("call"); }
            if (isAttachedToCall) { throw new InvalidOperationException(); }

            // The call must also implement the Ozeki IPhoneCall. The same cast is used for the
            // receiver, so a mismatch throws InvalidCastException before anything is attached.
            mediaSender.AttachToCall((IOzPhoneCall)call);
            mediaReceiver.AttachToCall((IOzPhoneCall)call);
            // The flag is set only after both attachments have succeeded. From then on Play,
            // Activate and a second Connect throw until Disconnect is called.
            isAttachedToCall = true;
        }

        /// <summary>
        /// Отключить звонок от аудиоустройств.
        /// </summary>
        public void Disconnect()
        {
            // Disconnect without a preceding Connect throws, so the two calls must be paired.
            if (!isAttachedToCall) { throw new InvalidOperationException(); }

            mediaSender.Detach();
            mediaReceiver.Detach();
            isAttachedToCall = false;
        }

        /// <summary>
        /// Удостовериться, что микрофон мучен/размучен.
        /// </summary>
        /// <param name="muted">Флаг замьючивания.</param>
        public void EnsureMicrophoneMuted(bool muted)
        {
            if (!isAttachedToCall) { throw new InvalidOperationException(); }

            // The event fires only on a real change. For example, calling
            // EnsureMicrophoneMuted(true) on an already muted microphone raises nothing.
            if (microphone.Muted != muted)
            {
                microphone.Muted = muted;
                OnMicrophoneMutedChanged();
            }
        }

        private event EventHandler<MutedChangedEventArgs> MicrophoneMutedChanged;

        private void OnMicrophoneMutedChanged()
        {
            // The local copy keeps the null check and the invocation on the same delegate, even if
            // a subscriber detaches in between.
            var handler = MicrophoneMutedChanged;
            // The argument reports the microphone's state as read back after the assignment, not
            // the requested value.
            if (handler != null) handler(this, new MutedChangedEventArgs(microphone.Muted));
        }

        /// <summary>
        /// Последовательность состояний замученности микрофона. 
        /// Оповещения могут идти на любой поток и необходимо вручную 
        /// перевести поток уведомлений на UI поток.
        /// </summary>
        [NotNull]
        public IObservable<bool> MicrophoneMutedChangedObservable
        {
            // Each get builds a new observable. Every subscription adds one handler to the private
            // event and removes it when the subscription is disposed, passing on just the Muted
            // flag.
            get { return Observable.FromEvent<EventHandler<MutedChangedEventArgs>, bool>(handler => (_, e) => handler(e.Muted), h => MicrophoneMutedChanged += h, h => MicrophoneMutedChanged -= h); }
        }

        /// <summary>
        /// The players are disposed first. The device helpers then disconnect their pairs before
        /// the connector, sender and receiver are disposed.
        /// </summary>
        public void Dispose()
        {
            ringtonePlayer.Dispose();
            ringbackPlayer.Dispose();

            DisposeMicrophoneIfNeeded();
            DisposeSpeakerIfNeeded();
            connector.Dispose();
            mediaSender.Dispose();
            mediaReceiver.Dispose();
        }

        void DisposeMicrophoneIfNeeded()
        {
            if (microphone == null) { return; }

            // The IsConnected check lets the same helper serve both the constructor's failure path
            // and Dispose.
            if (connector.IsConnected(microphone, mediaSender))
            {
                connector.Disconnect(microphone, mediaSender);
            }
            microphone.Dispose();
        }

        void DisposeSpeakerIfNeeded()
        {
            if (speaker == null) { return; }

            if (connector.IsConnected(mediaReceiver, speaker))
            {
                connector.Disconnect(mediaReceiver, speaker);
            }
            speaker.Dispose();
        }
    }
}
