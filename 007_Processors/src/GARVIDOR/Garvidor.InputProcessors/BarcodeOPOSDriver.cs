/*
 * Wraps an OPOS scanner control so its scans arrive as BarcodeScanned events. The constructor
 * subscribes to the control's events. Open opens the device by name, claims it, arms data events
 * and then enables it, stopping at the first nonzero result code. Each data event raises
 * BarcodeScanned with the scan data and re-arms data events, while error events are forwarded as
 * text through ScanerError. Close disables, releases and closes the device.
 */
using System;
using System.Threading;
using log4net;
using OposScanner_1_8_Lib;
using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors.BarcodeDrivers
{
    internal sealed class BarcodeOPOSDriver : BarcodeDriver
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(BarcodeOPOSDriver));

        /// <summary>
        /// Uses the same retrying compare-and-swap subscription as BarcodeScanned in the base
        /// class.
        /// </summary>
        public event ScanerErrorHandler ScanerError
        {
            add
            {
                ScanerErrorHandler original;
                do
                {
                    original = scanerError;
                    var combine = (ScanerErrorHandler)Delegate.Combine(original, value);
                    if (Interlocked.CompareExchange(ref scanerError, combine, original) == original)
                        return;
                } while (true);
            }
            remove
            {
                ScanerErrorHandler original;
                do
                {
                    original = scanerError;
                    var removed = (ScanerErrorHandler)Delegate.Remove(original, value);
                    if (Interlocked.CompareExchange(ref scanerError, removed, original) == original)
                        return;
                } while (true);
            }
        }

        private readonly string name;
        private readonly OPOSScannerClass driver;
        /// <summary>
        /// iEvents and iDriver refer to the same control object as driver, typed as its event
        /// interface and its method interface.
        /// </summary>
        private readonly _IOPOSScannerEvents_Event iEvents;
        private readonly OPOSScanner iDriver;

        public BarcodeOPOSDriver(string name)
        {
            this.name = name;
            driver = new OPOSScannerClass();
            iDriver = driver;
            iEvents = driver;
            iEvents.DataEvent += driver_DataEvent;
            iEvents.ErrorEvent += driver_ErrorEvent;
            iEvents.DirectIOEvent += driver_DirectIOEvent;
            iEvents.StatusUpdateEvent += driver_StatusUpdateEvent;
        }

        #region BarcodeDriver Impl

        private ScanerErrorHandler scanerError;

        public string Name
        {
            get { return name; }
        }

        public override bool Enabled
        {
            get { return iDriver.DeviceEnabled; }
            set { iDriver.DeviceEnabled = value; }
        }

        private void ClearData()
        { }

        public override void Open()
        {
            if (Enabled)
                return;

            ClearData();

            int res = 0;
            // A nonzero result from Open or ClaimDevice is logged, and Open returns with the
            // device left disabled.
            res = iDriver.Open(Name);
            if (res != 0)
            {
                Log.Error("Cannot open driver result=" + res);
                return;
            }

            // A claim timeout of -1 means waiting without a limit in OPOS.
            res = iDriver.ClaimDevice(-1);
            if (res != 0)
            {
                Log.Error("Cannot claim driver result=" + res);
                return;
            }

            // Events are unfrozen and data events armed before enabling, so the first scan can be
            // delivered; AutoDisable off keeps the device enabled after each scan.
            iDriver.FreezeEvents = false;
            iDriver.DataEventEnabled = true;
            iDriver.AutoDisable = false;

            Enabled = true;
        }

        public override void Close()
        {
            Enabled = false;
            ClearData();
            iDriver.ReleaseDevice();
            iDriver.Close();
        }

        private void driver_DataEvent(int Status)
        {
            var barcode = (string)iDriver.ScanData.Clone();
            Log.Info("scanData=" + barcode);

            // The OPOS control turns DataEventEnabled off when it fires a data event, so it is set
            // again after the event is raised.
            OnBarcodeScanned("<OPOSDriver name=\"" + Name + "\"/>", barcode);

            // Обработка следующего скана.
            iDriver.DataEventEnabled = true;
        }

        private void driver_ErrorEvent(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse)
        {
            // pErrorResponse is left as received, and nothing is sent when no handler is
            // subscribed.
            if (scanerError != null)
                scanerError(this, "BarcodeProcessor::BarcodeOPOSDriver \"" + Name + "\" error."
                    + "\nResultCode=" + ResultCode
                    + ", ResultCodeExtended=" + ResultCodeExtended
                    + ", ErrorLocus=" + ErrorLocus);
        }

        private void driver_DirectIOEvent(int EventNumber, ref int pData, ref string pString)
        {
        }

        private void driver_StatusUpdateEvent(int Data)
        {
        }
        #endregion
    }
}
