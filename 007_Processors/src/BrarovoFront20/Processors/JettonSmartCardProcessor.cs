/*
 * Wraps a PC/SC contactless reader, opened under a fixed device name, as a processor. Attach
 * subscribes to the reader's data and error events and opens it, and Claim then claims and enables
 * it. Each tag read becomes a success event carrying the tag id with a trailing slash. Detach and
 * Release undo these steps in reverse order.
 */
using System;
using log4net;
using Microsoft.PointOfService;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.POS;

namespace Brarovo.Input.Processors
{
    public sealed class JettonSmartCardProcessor : Processor
    {
        private const string DeviceName = "OMNIKEY CardMan 5x21-CL 0";

        private readonly PCSCSmartCardReader scanner;
        private readonly LogWrapper logWrapper = new LogWrapper(typeof (JettonSmartCardProcessor));

        public JettonSmartCardProcessor()
        {
            scanner = new PCSCSmartCardReader(DeviceName);
        }

        private ILog LOG
        {
            get { return logWrapper.Log; }
        }

        public override bool CheckIsActive(ICardReaderConfig config)
        {
            // The config is not consulted; activity depends only on whether the named reader is
            // present.
            return IsAvailable(DeviceName);
        }

        public override void Attach()
        {
            scanner.DataEvent += scanner_DataEvent;
            scanner.ErrorStringEvent += scanner_ErrorStringEvent;
            scanner.Open();
        }

        public override void Detach()
        {
            scanner.Close();
            scanner.ErrorStringEvent -= scanner_ErrorStringEvent;
            scanner.DataEvent -= scanner_DataEvent;
        }

        public override void Claim()
        {
            try
            {
                // Waits up to 1000 ms for the claim; if claiming or enabling fails, a warning is
                // logged and base.Claim is skipped.
                scanner.Claim(1000);
                scanner.DeviceEnabled = true;
                scanner.DataEventEnabled = true;

                base.Claim();
            }
            catch (Exception ex)
            {
                LOG.Warn("Cannot claim jetton card reader.", ex);
            }
        }

        public override void Release()
        {
            try
            {
                // Data events are disabled before the device, the reverse of Claim; any failure
                // skips base.Release.
                scanner.DataEventEnabled = false;
                scanner.DeviceEnabled = false;
                scanner.Release();

                base.Release();
            }
            catch (Exception ex)
            {
                LOG.Warn("Cannot release jetton card reader (claimed by another application?).", ex);
            }
        }

        public static bool IsAvailable(string device)
        {
            return PCSCSmartCardReader.IsAvailable(device);
        }

        private void scanner_DataEvent(object sender, DataEventArgs e)
        {
            // Same shape as the COM processor with a trailing slash: the tag id plus "/", with
            // "jetton" as the third argument.
            var trackData = new MagnetTrackData(string.Empty, scanner.CurrentTagIdString + "/", "jetton");
            OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(trackData));
        }

        private void scanner_ErrorStringEvent(object sender, EventArgs<string> e)
        {
            OnCardRollFailed(this, new EventArgs<object>(e.Value));
        }
    }
}
