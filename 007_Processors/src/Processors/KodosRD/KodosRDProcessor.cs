/*
 * Reads card codes from a serial device. Configurate stores the port name, prefix and suffix, and
 * Attach opens the port and subscribes to DataReceived. Each event reads what has arrived,
 * extracts the track between the wildcard prefix and suffix, and raises a success event. Open,
 * read and close failures are logged rather than thrown.
 */
using System;
using System.IO.Ports;
using System.Text.RegularExpressions;
using System.Threading;
using JetBrains.Annotations;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Properties;

namespace Brarovo.Input.Processors
{
    public class KodosRDProcessor : Processor
    {
        private static readonly ILog LOG = LogFactory.Instance.GetLogger(typeof (KodosRDProcessor));

        private SerialPort serialPort;

        /// <summary>
        /// Defaults used if Attach runs before Configurate.
        /// </summary>
        private string comPortName = "COM3";
        private string prefix = "";
        private string suffix = "";

        public override bool CheckIsActive(ICardReaderConfig config)
        {
            return !string.IsNullOrEmpty(config.KodosPortName);
        }

        public override void Configurate(ICardReaderConfig config)
        {
            comPortName = config.KodosPortName;
            prefix = config.KodosPrefix;
            suffix = config.KodosSuffix;
        }

        public override void Attach()
        {
            try
            {
                serialPort = new SerialPort
                {
                    DiscardNull = true,
                    PortName = comPortName
            };

                serialPort.Open();
                // Reads and discards bytes already waiting, so stale input is not taken as a card.
                serialPort.ReadExisting();
                serialPort.DataReceived += SerialPortDataReceived;
            }
            catch (Exception ex)
            {
                LOG.Error("Cannot open Kodos RD device.", ex);
            }
        }

        public override void Detach()
        {
            try
            {
                serialPort.DataReceived -= SerialPortDataReceived;
                serialPort.Close();
            }
            catch (Exception ex)
            {
                LOG.Error("Cannot close Kodos RD device.", ex);
            }
        }

        private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // A short wait lets more of the transmission arrive before ReadExisting; each event is
            // matched separately, so a code split across two events is matched in two parts.
            Thread.Sleep(50);

            var code = string.Empty;
            var tmpCode = string.Empty;
            try
            {
                if (serialPort.IsOpen)
                {

                    tmpCode = serialPort.ReadExisting().Trim();
                    // Prefix and suffix are checked on each event, and the exception is caught
                    // below, so an invalid setting only logs errors and raises no card.
                    if (prefix.EndsWith("*"))
                        throw new BrarovoException(Resources.KodosRDProcessor_SerialPortDataReceivedPrefix);

                    if (suffix.StartsWith("*"))
                        throw new BrarovoException(Resources.KodosRDProcessor_SerialPortDataReceivedSuffix);

                    // Example: prefix "K?" and suffix ";" give ^K.(?<track>.+);$, so "K1ABC;"
                    // yields "ABC".
                    var match = Regex.Match(tmpCode, "^" + ConvertWildcards(prefix) + "(?<track>.+)" + ConvertWildcards(suffix) + "$");
                    if (match.Groups["track"].Success)
                        code = match.Groups["track"].Value;
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Cannot read data from Kodos RD device.", ex);
            }

            if (!string.IsNullOrEmpty(code))
            {
                // The raw trimmed line goes in the fourth argument next to the extracted code.
                var trackData = new MagnetTrackData(string.Empty, code, string.Empty, tmpCode);
                OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(trackData));
            }
        }

        private static string ConvertWildcards(string pattern)
        {
            // Unlike the COM driver's version, square brackets and other regex characters are not
            // escaped.
            return pattern.Replace("*", ".*").Replace("?", ".");
        }
    }
}
