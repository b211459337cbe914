/*
 * Reads barcode text from a serial port at 9600 baud. Open creates the port and sizes the buffer
 * to half the port's read buffer. Each DataReceived event appends the waiting bytes. Once a CR or
 * LF appears anywhere in the buffer, the text is trimmed, reported through OnBarcodeScanned, and
 * the buffer is cleared. Read errors and serial error events discard the buffered data.
 */
using System;
using System.IO.Ports;
using JetBrains.Annotations;
using log4net;
using Brarovo.Framework.Common;

namespace Brarovo.Input.Processors.BarcodeDrivers
{
    internal sealed class BarcodeComDriver : BarcodeDriver
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(BarcodeComDriver));

        private readonly string comPort;
        private SerialPort port;
        private readonly char[] newLine = "\r\n".ToCharArray();
        private readonly BarcodeBuffer buffer = new BarcodeBuffer();

        private const int BaudRate = 9600;

        public BarcodeComDriver(string comPort)
        {
            this.comPort = comPort;
        }

        private void ClearBuffer()
        {
            if (port == null)
                return;

            buffer.Clear();
        }

        #region BarcodeDriver Impl

        public override bool Enabled
        {
            // Enabled follows the port alone; assigning it has no effect.
            get { return port != null && port.IsOpen; }
            set
            {
            }
        }

        public override void Open()
        {
            if (Enabled)
                return;

            // Drops any previous port reference before a new one is created.
            Close();
            port = new SerialPort(comPort, BaudRate);
            buffer.Size = port.ReadBufferSize / 2;
            ClearBuffer();
            try
            {
                port.Open();
            }
            catch (Exception e)
            {
                // An exception from opening is logged as a warning and Open continues.
                Log.Warn("Cannot open port: " + e.Message);
            }
            Log.Info("Barcode driver opened on port " + comPort);
            port.PinChanged += port_PinChanged;
            port.DataReceived += port_DataReceived;
            port.ErrorReceived += port_ErrorReceived;
        }

        public override void Close()
        {
            if (port != null && port.IsOpen)
                port.Close();
            port = null;
        }

        private static void port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
        }

        private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            if (port == null)
            {
                Log.Warn("port == null");
                return;
            }
            if (e.EventType == SerialData.Chars)
            {
                try
                {
                    // Reads into the free tail of Data and advances Length; if BytesToRead exceeds
                    // the remaining room, SerialPort.Read throws ArgumentException and the partial
                    // data is dropped.
                    buffer.Length += port.Read(buffer.Data, buffer.Length, port.BytesToRead);
                }
                catch (ArgumentException exception)
                {
                    Log.Warn("ArgumentException = " + exception.Message);
                    ClearBuffer();
                    return;
                }
            }
            else if (e.EventType == SerialData.Eof)
                Log.Info("e.EventType == SerialData.Eof");

            // Checked after any event type, not only after characters arrive.
            string barcode = GetBarcode();
            if (barcode != null)
            {
                Log.Info("Barcode Scanned: code=" + barcode);
                OnBarcodeScanned("<ComDriver portName=" + port.PortName + "/>", barcode);
                ClearBuffer();
            }
        }

        private void port_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {
            Log.Warn("Error Receives: EventType=" + e.EventType);
            ClearBuffer();
        }

        [CanBeNull]
        private string GetBarcode()
        {
            // The whole array is used, including the zero padding left by Clear; Data holding
            // 1,2,3,CR,LF followed by zeros yields "123" after both trims.
            string bf = new String(buffer.Data);
            if (bf.IndexOfAny(newLine) == -1)
                return null;
            return bf.Trim('\0').Trim(newLine);
        }

        #endregion
    }
}
