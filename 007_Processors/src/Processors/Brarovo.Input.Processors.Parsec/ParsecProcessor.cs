/*
 * Exposes a Parsec reader as a card processor by driving a ParsecUtil instance, reporting each
 * detected number as track 2 of a successful card roll with tracks 1 and 3 null.
 */
namespace Brarovo.Input.Processors.Parsec
{
    using Brarovo.Framework.Common.CardProcessor;
    using Brarovo.Framework.Common;
    using System.IO;

    /// <summary>
    /// Parsec устройство
    /// </summary>
    public sealed class ParsecProcessor : Processor
    {
        #region Fields

        private ParsecUtil parsecUtil;

        private bool isReaderHex;

        #endregion

        #region Private methods

        private void parsecUtil_CardDetected(object sender, EventArgs<string> e)
        {
            var data = new MagnetTrackData(null, e.Value, null);
            OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(data));
        }

        #endregion

        #region Overrides

        public override void Attach()
        {
            // The util is created and subscribed once, so a repeated Attach reopens the same
            // instance without adding a second handler.
            if (parsecUtil == null)
            {
                parsecUtil = new ParsecUtil();
                parsecUtil.CardDetected += parsecUtil_CardDetected;
            }

            parsecUtil.IsReaderHex = isReaderHex;
            parsecUtil.Open();
        }

        public override bool CheckIsActive(ICardReaderConfig config)
        {
            // This also stores the hex setting that Attach copies to the util, so it must run
            // before Attach. Active requires the flag, the library file at its relative path, and
            // a 32-bit process.
            isReaderHex = config.ParsecReaderHex;
            return config.ParsecReaderEnabled && File.Exists(ParsecUtil.LibraryName) && !System.Environment.Is64BitProcess;
        }

        public override void Detach()
        {
            if (parsecUtil != null)
            {
                parsecUtil.Close();
            }
        }

        #endregion
    }
}
