/*
 * Wraps a PC/SC smart-card reader as a card processor. Configurate builds the reader from the
 * configured device name and UID length. Attach and Detach hook or unhook its events and open or
 * close it, and Claim and Release switch data delivery on or off. Each tag read is reported as a
 * successful card roll, and reader error strings are reported as failed rolls. Configurate must
 * run before Attach or Claim, because it is the only place the scanner is created.
 */
namespace Brarovo.Input.Processors
{
    using System;

    using log4net;

    using Brarovo.Framework.Common;
    using Brarovo.Framework.Common.CardProcessor;
    using Brarovo.Framework.POS;
    using Brarovo.Framework.Properties;

    /// <summary> Сканер карт памяти
    /// 
    /// </summary>
    public sealed class PCSCGeneralCardProcessor : Processor
    {
        #region Fields

        private readonly LogWrapper logWrapper = new LogWrapper(typeof(PCSCGeneralCardProcessor));

        private ILog LOG
        {
            get { return logWrapper.Log; }
        }

        private string deviceName;

        private byte uidLength;

        private PCSCSmartCardReader scanner;

        #endregion

        #region Overrides

        public override bool CheckIsActive(ICardReaderConfig config)
        {
            return IsAvailable(config.PCSCCardReaderName);
        }

        public override void Configurate(ICardReaderConfig config)
        {
            deviceName = config.PCSCCardReaderName;
            // When no UID length is configured, it defaults to 4.
            uidLength = config.PCSCCardUIDLength ?? 4;
            scanner = new PCSCSmartCardReader(deviceName, uidLength);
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
                scanner.Claim(1000);
                scanner.DeviceEnabled = true;
                scanner.DataEventEnabled = true;
                base.Claim();
            }
            catch (Exception ex)
            {
                LOG.Warn("Cannot claim pcsc card reader.", ex);
            }
        }

        public override void Release()
        {
            try
            {
                scanner.DataEventEnabled = false;
                scanner.DeviceEnabled = false;
                scanner.Release();
                base.Release();
            }
            catch (Exception ex)
            {
                LOG.Warn("Cannot release pcsc card reader (claimed by another application?).", ex);
            }
        }

        #endregion

        #region Static methods

        public static bool IsAvailable(string device)
        {
            // A null or empty name returns false without querying the reader.
            return !string.IsNullOrEmpty(device) && PCSCSmartCardReader.IsAvailable(device);
        }

        #endregion

        #region Event handlers

        private void scanner_DataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            // Track 1 is empty, track 2 is the current tag id followed by "/", and track 3 is the
            // fixed text "jetton".
            var track = new MagnetTrackData(string.Empty, scanner.CurrentTagIdString + "/", "jetton");
            OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(track));
        }

        private void scanner_ErrorStringEvent(object sender, EventArgs<string> e)
        {
            OnCardRollFailed(this, new EventArgs<object>(e.Value));
        }

        #endregion
    }
}
