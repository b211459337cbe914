/*
 * Drives a PC/SC contactless reader through winscard using the same Open, Claim, enable, Release,
 * Close sequence as POS for .NET devices. Open creates the context, Claim waits for the reader and
 * starts a background polling thread, and Release cancels the wait and joins that thread; Close
 * also frees the context. When a card appears, the thread connects, sends GET DATA for the UID,
 * stores it as hex and raises DataEvent. Failures inside the thread become ErrorStringEvent, while
 * Open and Claim throw.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using Brarovo.Framework.Common;
using log4net;
using Microsoft.PointOfService;

namespace Brarovo.Framework.POS
{
    /// <summary>
    /// Бесконтактный считыватель PC/SC (winscard). Порядок работы как у устройств POS for .NET:
    /// Open → Claim → DeviceEnabled, DataEventEnabled → события → Release → Close. Когда к считывателю подносят
    /// карту, читается её UID (APDU GET DATA FF CA 00 00 Le) и приходит DataEvent; UID - в CurrentTagIdString.
    /// </summary>
    public class PCSCSmartCardReader
    {
        private const int ScopeUser = 0;
        private const int ShareShared = 2;
        private const int ProtocolT0 = 1;
        private const int ProtocolT1 = 2;
        private const int LeaveCard = 0;
        private const int StateUnaware = 0;
        /// <summary>
        /// These are winscard reader-state bits; the changed bit is masked off before states are
        /// compared or passed back.
        /// </summary>
        private const int StateChanged = 0x2;
        private const int StatePresent = 0x20;
        private const int Success = 0;
        /// <summary>
        /// unchecked is needed because these codes exceed int.MaxValue; winscard returns them as
        /// negative ints.
        /// </summary>
        private const int ErrorTimeout = unchecked((int)0x8010000A);
        private const int ErrorCancelled = unchecked((int)0x80100002);
        /// <summary>
        /// Milliseconds per wait in the polling loop, and also the pause after a failed wait.
        /// </summary>
        private const int PollTimeout = 500;

        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(PCSCSmartCardReader));

        private readonly string deviceName;
        private readonly byte uidLength;
        private IntPtr context;
        private Thread polling;
        /// <summary>
        /// Release writes this on the caller's thread and the polling thread reads it, hence
        /// volatile.
        /// </summary>
        private volatile bool claimed;

        public PCSCSmartCardReader(string deviceName)
            : this(deviceName, 0)
        {
        }

        /// <param name="deviceName">Имя считывателя PC/SC</param>
        /// <param name="uidLength">Сколько байт UID читать (0 - весь UID)</param>
        public PCSCSmartCardReader(string deviceName, byte uidLength)
        {
            this.deviceName = deviceName;
            this.uidLength = uidLength;
        }

        /// <summary>Карта поднесена, её UID - в CurrentTagIdString</summary>
        public event DataEventHandler DataEvent;

        /// <summary>Ошибка считывателя</summary>
        public event EventHandler<EventArgs<string>> ErrorStringEvent;

        public bool DeviceEnabled { get; set; }

        public bool DataEventEnabled { get; set; }

        /// <summary>UID последней карты шестнадцатеричной строкой</summary>
        public string CurrentTagIdString { get; private set; }

        /// <summary>
        /// Подключён ли считыватель с таким именем
        /// </summary>
        public static bool IsAvailable(string device)
        {
            // Uses a temporary context of its own, released in finally, so it works without Open.
            IntPtr context;
            if (SCardEstablishContext(ScopeUser, IntPtr.Zero, IntPtr.Zero, out context) != Success)
            {
                return false;
            }
            try
            {
                // The buffer size is in characters, and on success length becomes the count
                // written. The result is a list of names separated by '\0' that ends in empty
                // entries, which never equal a non-empty device name. A list longer than the
                // buffer makes the call fail, and the method returns false.
                var length = 4096;
                var readers = new char[length];
                return SCardListReaders(context, null, readers, ref length) == Success
                       && Array.IndexOf(new string(readers, 0, length).Split('\0'), device) >= 0;
            }
            finally
            {
                SCardReleaseContext(context);
            }
        }

        public void Open()
        {
            Check(SCardEstablishContext(ScopeUser, IntPtr.Zero, IntPtr.Zero, out context));
        }

        public void Close()
        {
            // Release runs first, so the polling thread has stopped before the context it uses is
            // released.
            Release();
            if (context != IntPtr.Zero)
            {
                SCardReleaseContext(context);
                context = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Захватить считыватель: ждать его не дольше timeout мс и следить за картами
        /// </summary>
        public void Claim(int timeout)
        {
            // With CurrentState unaware, the call reports the current state at once. If the call
            // fails or exceeds timeout, Check throws and nothing is claimed.
            var states = new[] { new ReaderState { Reader = deviceName, CurrentState = StateUnaware } };
            Check(SCardGetStatusChange(context, timeout, states, 1));
            claimed = true;
            // The thread starts from the state seen at claim time, so a card already on the reader
            // is not read until it is taken away and presented again.
            polling = new Thread(() => Poll(states[0].EventState & ~StateChanged)) { IsBackground = true, Name = "PC/SC " + deviceName };
            polling.Start();
        }

        public void Release()
        {
            if (!claimed)
            {
                return;
            }
            claimed = false;
            // claimed is cleared before cancelling. The cancelled wait returns ErrorCancelled, the
            // loop rechecks claimed and exits, and Join waits for that exit.
            SCardCancel(context);
            polling.Join();
        }

        private void Poll(int currentState)
        {
            while (claimed)
            {
                // A fresh state array on each pass carries the last seen state; the call returns
                // when the reader state differs from it or after PollTimeout.
                var states = new[] { new ReaderState { Reader = deviceName, CurrentState = currentState } };
                var result = SCardGetStatusChange(context, PollTimeout, states, 1);
                if (result == ErrorTimeout || result == ErrorCancelled)
                {
                    continue;
                }
                if (result != Success)
                {
                    OnError(result);
                    // The pause keeps a persistent error from repeating with no delay and flooding
                    // the log.
                    Thread.Sleep(PollTimeout);
                    continue;
                }
                var newState = states[0].EventState & ~StateChanged;
                // Only a change from no card to card triggers a read; a card left on the reader,
                // or its removal, raises nothing.
                if ((newState & StatePresent) != 0 && (currentState & StatePresent) == 0)
                {
                    ReadUid();
                }
                currentState = newState;
            }
        }

        private void ReadUid()
        {
            IntPtr card;
            int protocol;
            var result = SCardConnect(context, deviceName, ShareShared, ProtocolT0 | ProtocolT1, out card, out protocol);
            if (result != Success)
            {
                OnError(result);
                return;
            }
            var sendPci = Marshal.AllocHGlobal(8);
            try
            {
                // The send PCI holds the active protocol followed by the structure's own length,
                // 8.
                Marshal.WriteInt32(sendPci, 0, protocol);
                Marshal.WriteInt32(sendPci, 4, 8);
                // GET DATA with Le set to uidLength; 0 asks for the whole UID.
                var command = new byte[] { 0xFF, 0xCA, 0x00, 0x00, uidLength };
                // 258 bytes hold up to 256 data bytes plus the two status bytes.
                var response = new byte[258];
                var length = response.Length;
                result = SCardTransmit(card, sendPci, command, command.Length, IntPtr.Zero, response, ref length);
                if (result != Success)
                {
                    OnError(result);
                }
                else if (length < 2 || response[length - 2] != 0x90 || response[length - 1] != 0x00)
                {
                    OnError(string.Format("Считыватель {0} не вернул UID карты", deviceName));
                }
                else
                {
                    // The UID is stored even when events are disabled. DataEvent fires only if a
                    // handler exists and both enable flags are set, and it runs on the polling
                    // thread.
                    CurrentTagIdString = HexStringHelper.ToHexString(response, 0, length - 2);
                    var handler = DataEvent;
                    if (handler != null && DeviceEnabled && DataEventEnabled)
                    {
                        handler(this, new DataEventArgs(0));
                    }
                }
            }
            finally
            {
                Marshal.FreeHGlobal(sendPci);
                // The card is disconnected with LeaveCard whether or not the transmit succeeded.
                SCardDisconnect(card, LeaveCard);
            }
        }

        private void OnError(int result)
        {
            // X8 prints the code as eight hex digits, so a negative code such as ErrorTimeout
            // appears as 0x8010000A.
            OnError(string.Format("Ошибка PC/SC 0x{0:X8} считывателя {1}", result, deviceName));
        }

        private void OnError(string message)
        {
            Log.Warn(message);
            var handler = ErrorStringEvent;
            if (handler != null)
            {
                handler(this, new EventArgs<string>(message));
            }
        }

        /// <summary>
        /// Used only by Open and Claim, where a caller can catch the exception; the polling thread
        /// reports through OnError instead.
        /// </summary>
        private void Check(int result)
        {
            if (result != Success)
            {
                throw new BrarovoException(string.Format("Ошибка PC/SC 0x{0:X8} считывателя {1}", result, deviceName));
            }
        }

        #region winscard

        /// <summary>
        /// Sequential Unicode layout that mirrors winscard's wide reader-state structure, with a
        /// 36-byte ATR buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct ReaderState
        {
            public string Reader;
            public IntPtr UserData;
            public int CurrentState;
            public int EventState;
            public int AtrLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 36)]
            public byte[] Atr;
        }

        [DllImport("winscard.dll")]
        private static extern int SCardEstablishContext(int scope, IntPtr reserved1, IntPtr reserved2, out IntPtr context);

        [DllImport("winscard.dll")]
        private static extern int SCardReleaseContext(IntPtr context);

        [DllImport("winscard.dll")]
        private static extern int SCardCancel(IntPtr context);

        /// <summary>
        /// The wide entry points are bound explicitly to match the Unicode strings and ReaderState.
        /// </summary>
        [DllImport("winscard.dll", EntryPoint = "SCardListReadersW", CharSet = CharSet.Unicode)]
        private static extern int SCardListReaders(IntPtr context, string groups, char[] readers, ref int length);

        [DllImport("winscard.dll", EntryPoint = "SCardGetStatusChangeW", CharSet = CharSet.Unicode)]
        private static extern int SCardGetStatusChange(IntPtr context, int timeout, [In, Out] ReaderState[] states, int count);

        [DllImport("winscard.dll", EntryPoint = "SCardConnectW", CharSet = CharSet.Unicode)]
        private static extern int SCardConnect(IntPtr context, string reader, int shareMode, int protocols, out IntPtr card, out int activeProtocol);

        [DllImport("winscard.dll")]
        private static extern int SCardTransmit(IntPtr card, IntPtr sendPci, byte[] sendBuffer, int sendLength, IntPtr recvPci, byte[] recvBuffer, ref int recvLength);

        [DllImport("winscard.dll")]
        private static extern int SCardDisconnect(IntPtr card, int disposition);

        #endregion
    }
}
