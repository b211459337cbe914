/*
 * Polls a Parsec reader through the PRx08 wrapper on a background thread and raises CardDetected
 * for each number read. Open enumerates readers, opens reader 0 and starts the polling thread.
 * Close closes the reader and aborts that thread. IsReaderHex is read on every poll and chooses
 * between a raw read shown as hex and a numeric read shown as decimal. Handlers run on the polling
 * thread.
 */
namespace Brarovo.Input.Processors.Parsec
{
    using System;
    using System.Threading;
    using System.Globalization;
    using Brarovo.Framework.Common;
    using log4net;

    public class ParsecUtil
    {
        public const string LibraryName = "prx08.dll";

        #region Static fields and constants

        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(ParsecUtil));

        private const int DeviceNumber = 0;

        private const int TimeoutBetweenCheck = 150;

        #endregion

        #region Dynamic fields and constants

        private Thread background;

        /// <summary>
        /// Count from PRx08.Enumerate; while it is zero, every Open enumerates again.
        /// </summary>
        private int enumeratedReaders;

        public event EventHandler<EventArgs<string>> CardDetected;

        #endregion

        #region Dynamic properties

        private bool Working
        {
            // True only while a polling thread exists and is running, so a second thread is never
            // started and a finished one is not aborted.
            get { return background != null && background.IsAlive; }
        }

        #endregion

        #region Dynamic methods

        private readonly object enumerationSyncObj = new object();

        public bool IsReaderHex { private get; set; }

        private void DoCheck()
        {
            try
            {
                // The loop has no exit condition of its own; it ends only when StopCheckThread
                // aborts the thread, which is caught below.
                while (true)
                {
                    Thread.Sleep(TimeoutBetweenCheck);

                    short dataLen;
                    var data = new byte[256];
                    short length = 0;
                    ulong cardNumber = 0;
                    // Raw mode fills data and reports the byte count in length, and numeric mode
                    // returns cardNumber. Any result other than PR_OK is skipped until the next
                    // poll, 150 ms later.
                    var result = IsReaderHex
                        ? PRx08.ReadCardNumberRaw(DeviceNumber, out dataLen, data, out length)
                        : PRx08.ReadCardNumber(DeviceNumber, out cardNumber);
                    if (result == PRx08.Result.PR_OK)
                    {
                        var dataStr = IsReaderHex
                            ? HexStringHelper.ToHexString(data, 0, length)
                            : cardNumber.ToString(CultureInfo.InvariantCulture);
                        if (!string.IsNullOrEmpty(dataStr))
                        {
                            FireCardDetected(dataStr);
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                Log.Debug("Parsec card check aborted");
            }
        }

        private void FireCardDetected(string data)
        {
            Log.DebugFormat("Parsec card detected [{0}]", data);
            var handler = CardDetected;
            if (handler != null)
            {
                handler(this, new EventArgs<string>(data));
            }
        }

        private bool EnumerateIfNeded()
        {
            Log.DebugFormat("Before enumeration [{0}]", enumeratedReaders);
            // The lock stops concurrent callers from enumerating at the same time; after a
            // non-zero count is stored, enumeration is not repeated.
            lock (enumerationSyncObj)
            {
                if (enumeratedReaders == 0)
                {
                    enumeratedReaders = PRx08.Enumerate();
                }

                Log.DebugFormat("After enumeration [{0}]", enumeratedReaders);
                return enumeratedReaders != 0;
            }
        }

        public void Open()
        {
            // If no reader is found or the open fails, the method returns without polling, and
            // only the open failure is logged.
            if (!EnumerateIfNeded())
            {
                return;
            }

            var result = PRx08.OpenReader(DeviceNumber);
            if (result != PRx08.Result.PR_OK)
            {
                Log.DebugFormat("Error opening reader [{0}]", result);
                return;
            }
            StartCheckThread();
        }

        private void StartCheckThread()
        {
            if (!Working)
            {
                background = new Thread(DoCheck);
                background.Start();
            }
        }

        public void Close()
        {
            // The polling thread is stopped even when closing the reader reports an error.
            var result = PRx08.CloseReader(DeviceNumber);
            if (result != PRx08.Result.PR_OK)
            {
                Log.DebugFormat("Error closing reader [{0}]", result);
            }

            StopCheckThread();
        }

        private void StopCheckThread()
        {
            if (Working)
            {
                background.Abort();
            }
        }

        #endregion
    }
}
