/*
 * Reads card ids from a Proximus RD device over a serial port at 9600 baud, 8 data bits and one
 * stop bit. Configurate supplies the port name and an optional id length, Attach opens the port
 * and handles incoming data, and Detach unhooks the handler and closes the port. Each received
 * chunk is searched for a "#F" marker, the id after it is cut out, and it may be shortened to its
 * last characters before being reported as a successful card roll. Open, close and read failures
 * are logged, not thrown.
 */
namespace Brarovo.Input.Processors
{
    using System;
    using System.IO.Ports;
    using System.Threading;

    using log4net;

    using Brarovo.Framework.Common;
    using Brarovo.Framework.Common.CardProcessor;

    /// <summary>
    /// Считыватель Proximus RD на COM-порту
    /// </summary>
    public sealed class ProximusRDProcessor : Processor
    {
        #region Static fields and constants

        private static readonly ILog LOG = LogFactory.Instance.GetLogger(typeof(ProximusRDProcessor));

        #endregion
        
        #region Dynamic fields and constants

        /// <summary>
        /// Used only until Configurate replaces it with the configured name.
        /// </summary>
        private string comPortName = "COM3";

        /// <summary>
        /// When set and positive, longer ids are cut to their last this-many characters; null or
        /// zero leaves them whole.
        /// </summary>
        private int? dataLength;

        private SerialPort serialPort;

        #endregion

        #region Dynamic methods

        public override bool CheckIsActive(ICardReaderConfig config)
        {
            return !string.IsNullOrEmpty(config.ProximusPortName);
        }

        public override void Configurate(ICardReaderConfig config)
        {
            comPortName = config.ProximusPortName;
            dataLength = config.ProximusDataLength;
        }

        public override void Attach()
        {
            try
            {
                serialPort = new SerialPort
                {
                    DiscardNull = true,
                    PortName = comPortName,
                    BaudRate = 9600,
                    DataBits = 8,
                    StopBits = StopBits.One
                };
                serialPort.Open();
                // Discards anything already buffered before the handler is attached, so earlier
                // bytes are not read as a card.
                serialPort.ReadExisting();
                serialPort.DataReceived += SerialPortDataReceived;
            }
            catch (Exception ex)
            {
                LOG.Error("Cannot open Proximus RD device.", ex);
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
                LOG.Error("Cannot close Proximus RD device.", ex);
            }
        }

        private void SerialPortDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Waits 50 ms so that more of the message is buffered when ReadExisting runs;
            // SerialPort raises this event on a secondary thread.
            Thread.Sleep(50);
            string cardId = string.Empty;
            string incomingString = string.Empty;

            try
            {
                if (serialPort.IsOpen)
                {
                    incomingString = serialPort.ReadExisting().Trim();

                    int activationKeyIndex;
                    if ((activationKeyIndex = incomingString.IndexOf("#F")) != -1)
                    {
                        // The id starts four characters after the marker's '#' and runs to the
                        // next '#' or the end. For example, "#F01ABCDEF#" gives start 4, next '#'
                        // at 10 and id "ABCDEF".
                        activationKeyIndex += 4;
                        var temp = incomingString.IndexOf('#', activationKeyIndex + 1);
                        cardId = incomingString.Substring(activationKeyIndex, (temp != -1 ? temp : incomingString.Length) - activationKeyIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                LOG.Error("Cannot read data from Proximus RD device.", ex);
            }

            if (!cardId.IsNullOrEmpty())
            {
                if (dataLength.HasValue)
                {
                    var dataLen = dataLength.Value;
                    // With a data length of 4, "ABCDEF" becomes "CDEF".
                    if (dataLen > 0 && cardId.Length > dataLen)
                    {
                        cardId = cardId.Substring(cardId.Length - dataLen, dataLen);
                    }
                }
                // The id fills both track 2 and the fourth argument; tracks 1 and 3 are null.
                var track = new MagnetTrackData(null, cardId, null, cardId);
                OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(track));
            }
        }

        #endregion
    }
}
