/*
 * Reads card or jetton codes from one serial port and reports them as card rolls. The nested
 * driver gathers the bytes from DataReceived into one growing buffer. It throws away a partial
 * buffer after a gap of more than 200 ms and decides when a code is complete. It then matches the
 * text against a regex built from the config, may convert the hex to decimal, and raises
 * CodeScanned. The outer processor wraps each code in a MagnetTrackData, with an optional trailing
 * slash. Configurate must run before Enabled or Attach, because Enabled reads the driver.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Numerics;
using System.Text.RegularExpressions;
using log4net;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Framework.Properties;

namespace Brarovo.Input.Processors
{
	#region COM карт-ридеров / штрих-кодеров
	public sealed class ComCardProcessor : Processor
	{
		private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(ComCardProcessor));

		private CardComDriver driver;
		private bool addTrailingSlash;

		public override bool CheckIsActive(ICardReaderConfig config)
		{
			// Active only when a COM port name is configured.
			return !string.IsNullOrEmpty(config.ComBraratroCardPort);
		}

		public override bool Enabled
		{
			// Reflects whether the driver's port is open. It throws if Configurate has not created
			// a driver yet.
			get { return driver.Enabled; }
			set { }
		}

		public override void Attach()
		{
			if (Enabled)
				return;

			if (driver != null)
				driver.Open();
		}

		public override void Configurate(ICardReaderConfig config)
		{
			driver = new CardComDriver(config);
			driver.CodeScanned += driver_CodeScanned;
			addTrailingSlash = config.ComCardReaderAddTrailingSlash;
		}

		public override void Detach()
		{
			if (driver != null)
				driver.Close();
		}

		private void driver_CodeScanned(object sender, string name, string data)
		{
			// With the slash option, code 12345 is sent as 12345/ and the third argument is
			// jetton. Otherwise the code is sent unchanged and the third argument is empty.
			var trackData = addTrailingSlash
				? new MagnetTrackData(string.Empty, data + "/", "jetton")
				: new MagnetTrackData(string.Empty, data, string.Empty);
			OnCardRollSucceeded(this, new EventArgs<MagnetTrackData>(trackData));
			Log.Info("OnCardRolledEvent(this, new EventArgs<IMagnetTrackData>(trackData)) " + trackData.Track2);
		}

		internal sealed class CardComDriver
		{
			/// <summary>
			/// The longest gap, in milliseconds, allowed between chunks of one code. An older
			/// partial buffer is discarded by port_DataReceived.
			/// </summary>
			private const long IntercharacterTimeout = 200; // milliseconds

			/// <summary>
			/// The named regex groups that parse looks for. A custom pattern must define track or
			/// trackBin, or nothing is ever reported.
			/// </summary>
			private const string TrackGroupName = "track";

			private const string TrackBinGroupName = "trackBin";

			private readonly Stopwatch intercharacterTimer = new Stopwatch();
			private readonly int baudRate;
			private readonly string comPort;
			private readonly string trackPattern;
			private readonly int minBytesToReceive;
			private readonly string dataPrefix;
			private readonly string dataSuffix;
			private readonly bool isDataHex;
			private readonly int? dataHexToDec;
			private readonly bool isHardwareFlowControl;
		    private readonly Regex trackRegex;

			/// <summary>
			/// The buffer is reused across reads. Only the first length bytes are valid, and
			/// ClearBuffer resets just length, not the array.
			/// </summary>
			private byte[] data;
			private int length;

			private SerialPort port;

			#region Конструкторы
			public CardComDriver(ICardReaderConfig config)
			{
				// основные настройки
				comPort = config.ComBraratroCardPort;
				// Defaults to 9600 baud when unset.
				baudRate = config.ComCardReaderBaudrate ?? 9600;

				// регулярка для распознавания карты
				trackPattern = config.ComCardReaderTrackPattern;

				// дополнительные настройки
				minBytesToReceive = config.ComCardReaderMinBytes ?? 0;

				// авторегулярка
				dataPrefix = config.ComCardReaderPrefix;
				dataSuffix = config.ComCardReaderSuffix;
				isDataHex = config.ComCardReaderHex;
				dataHexToDec = config.ComCardReaderHexToDec;
				isHardwareFlowControl = config.ComCardReaderIsHardwareFlowControl;

				// The default pattern is a single track group of hex or decimal digits. It is
				// unanchored unless a prefix or suffix is added below.
				var pattern = String.IsNullOrEmpty(trackPattern) ? 
				                "(?<track>" + (isDataHex ? "[0-9a-fA-F]+" : @"\d+") + ")" :
                                trackPattern;

				// The prefix and suffix apply only without a custom pattern. For example, prefix
				// A? and suffix Z give ^A.(?<track>\d+)Z$.
				if (String.IsNullOrEmpty(trackPattern) && (!String.IsNullOrEmpty(dataPrefix) || !String.IsNullOrEmpty(dataSuffix)))
				{
                    // A trailing * would become a greedy .* before the digit group. That .* would
                    // swallow all but the last digit of the code.
                    if (dataPrefix != null && dataPrefix.EndsWith("*"))
				        // Недопустимый префикс - префикс не может заканчиваться символом wildcard (*).
                        throw new BrarovoException(Resources.CardProcessorInvalidPrefix);
                    if (dataSuffix != null && dataSuffix.StartsWith("*"))
				        // Недопустимый суффикс - суффикс не может начинаться символом wildcard (*).
					    throw new BrarovoException(Resources.CardProcessorInvalidSuffix);

				    pattern = @"^" + ConvertWildcards(dataPrefix) + pattern + ConvertWildcards(dataSuffix) + @"$";
				}


				try
				{
					// Singleline lets . also match newline characters inside the received text.
					trackRegex = new Regex(pattern, RegexOptions.Compiled | RegexOptions.Singleline);
				}
				catch (ArgumentException ex)
				{
					Log.ErrorFormat("Invalid ComCardProcessor pattern: {0}", ex.Message);
					throw new BrarovoException(Resources.CardProcessorInvalidPrefix);
				}
			}
			#endregion

			#region Публичные методы
			public event CodeScannedHandler CodeScanned;

			public bool Enabled
			{
				get { return (port != null) && port.IsOpen; }
			}

			[SuppressMessage("Microsoft.Usage", "CA1806:DoNotIgnoreMethodResults", MessageId = "System.IO.Ports.SerialPort")]
			public void Open()
			{
				if (Enabled) 
					return;

				// Drops any previous port object, which may be closed but not null after a failed
				// open.
				Close();
				port = new SerialPort(comPort, baudRate);

				if (isHardwareFlowControl)
				{
					// RTS handshaking and DTR for readers that need hardware flow control.
					port.Handshake = Handshake.RequestToSend;
					port.DtrEnable = true;
				}

				// Discards partial data left over from a previous session.
				ClearBuffer();

				try
				{
					port.Open();
					Log.Info("Port opened");
				}
				catch (Exception e)
				{
					// On access or IO failure the port stays closed and the handlers are not
					// attached. Enabled stays false, so a later Attach retries the open.
					if ((e is UnauthorizedAccessException) || (e is System.IO.IOException))
					{
						Log.Error("Cannot open port: " + e.Message);
						return;
					}
					// иначе не обработанное исключение
					throw;
				}

				port.DataReceived += port_DataReceived;
				port.ErrorReceived += port_ErrorReceived;
			}

			public void Close()
			{
				if ((port != null) && port.IsOpen)
				{
					port.Close();
					Log.Info("Port is closed");
				}
				// Nulling the port makes Enabled false and forces Open to build a new SerialPort.
				port = null;
			}
			#endregion

			#region Обработчики событий
			[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
			private void port_DataReceived(object sender, SerialDataReceivedEventArgs e)
            {
				var bytesToRead = port.BytesToRead;
                // Only character events are handled. The end-of-file event is ignored.
                if ((port == null) || (e.EventType != SerialData.Chars) || (bytesToRead <= 0)) 
                    return;

				// If the previous chunk arrived more than 200 ms ago, its unfinished bytes are
				// dropped before the new ones are appended.
				if (length > 0 && intercharacterTimer.ElapsedMilliseconds > IntercharacterTimeout)
				{
                    // Сбрасываем старый незаконченный байтовый буффер
					Log.WarnFormat("{0} byte(s) in buffer discarded", length);
                    ClearBuffer();
				}
				try
				{
					// The buffer grows to exactly the size needed and never shrinks. With 5 bytes
					// held, 4 arriving and a 6-byte array, it becomes 9 bytes.
					if (data == null)
					    data = new byte[bytesToRead];
					else if (data.Length < length + bytesToRead) 
					    Array.Resize(ref data, length + bytesToRead); // если недостаточный размер, увеличиваем буфер на размер последней выборки

				    // Read may return fewer bytes than requested, so length advances by the actual
				    // count.
				    length += port.Read(data, length, bytesToRead);
				    intercharacterTimer.Restart();
				}
				catch (Exception ex)
				{
					if ((ex is InvalidOperationException) || (ex is TimeoutException))
					{
						Log.ErrorFormat("Failed to read data from port: {0}", ex.Message);
						ClearBuffer();
						return;
					}
					// иначе не обработанное исключение
					else
						throw;
				}

				// Convert data read to string.
				var read = new string((from item in
					                       data.Take(length)
				                       select Convert.ToChar(item)).ToArray());

				// Without a custom pattern, a code is complete on CR or LF, or once
				// minBytesToReceive bytes have arrived. With minBytes 10, 8 bytes without a
				// newline keep waiting. With a custom pattern, every chunk is matched against the
				// text collected so far.
				if (String.IsNullOrEmpty(trackPattern))
				{
                    // Не признак передачи данных карты - ждем нового вызова с соответствующей прошивкой устройства или таймаут, затем обрабатываем накопленное
                    if (!read.Contains("\r") && !read.Contains("\n") && (minBytesToReceive <= 0 || minBytesToReceive > length))
                        return;

				    // Trimming NUL, CR and LF at both ends lets the anchored ^…$ pattern match the
				    // code itself.
				    read = read.Trim('\0', '\r', '\n');
				    Log.Debug("Line from reader scanned " + read); 
				}

                var matches = trackRegex.Match(read);

				try
				{
					#region parse
					// On no match, the return skips ClearBuffer, so the bytes stay and the next
					// chunk is appended to them unless it arrives after the 200 ms gap.
					if (matches.Groups[TrackGroupName].Success)
					{
						// Found direct match for track.
						read = matches.Groups[TrackGroupName].Value;
					}
					else if (matches.Groups[TrackBinGroupName].Success)
					{
						// The trackBin text is raw bytes. Each char is turned back into its byte
						// and then written as a hex string.
						read = HexStringHelper.ToHexString(matches.Groups[TrackBinGroupName].Value.Select(c => Convert.ToByte(c)).ToArray());
					}
					else
						return;

                    if (isDataHex)
                    {
                        if (dataHexToDec != null && dataHexToDec > 0)
                        {
                            Log.Debug("Line scanned before conversion: " + read);
                            // Convert hex to decimal and pad string.
                            if (dataHexToDec == 1)
                            {
                                // The leading 0 stops a high first digit from being read as
                                // negative: FF gives 255 rather than -1.
                                read = BigInteger.Parse("0" + read, NumberStyles.AllowHexSpecifier).ToString(CultureInfo.InvariantCulture);
                            }
                            else if (dataHexToDec == 2)
                            {
                                // Each hex pair becomes a three-digit decimal, so 0AFF becomes
                                // 010255. An odd length is left unconverted.
                                if (read.Length % 2 == 0) // чтение в byte
                                {
                                    var decimalString = string.Empty;

                                    for (var i = 0; i <= read.Length - 2; i += 2)
                                        decimalString += int.Parse(read.Substring(i, 2),
                                            NumberStyles.HexNumber).ToString("D3", CultureInfo.InvariantCulture);

                                    if (!string.IsNullOrEmpty(decimalString))
                                        read = decimalString;
                                }
                                else
                                    Log.Warn("Conversion from HEX to DEC by bytes is impossible, line length is " +
                                             read.Length);
                            }
                        }
                    }

                    #endregion

                    Log.Debug("Code scanned " + read);

                    var handler = CodeScanned;
                    if (handler != null)
                        handler(this, string.Empty, read);
                }
				catch (Exception ex)
				{
					// Parse errors are logged and dropped, and the buffer is still cleared below.
					// Any other exception skips the clear.
					if ((ex is FormatException) || (ex is OverflowException) || (ex is ArgumentOutOfRangeException))
						Log.Error("Exception while parsing data: ", ex);
					// иначе не обработанное исключение
					else
						throw;
				}
				finally
				{
                    // Restarting the timer here also covers the no-match return, so the 200 ms gap
                    // counts from the last attempt.
                    intercharacterTimer.Restart();
                }

			    // Reached after a code is reported or after a handled parse error, so the next
			    // code starts with an empty buffer.
			    ClearBuffer();
			}

			private void port_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
			{
				Log.Error("Port error: " + e.EventType);
				// A line error discards any partial code.
				ClearBuffer();
			}
			#endregion

			#region Utility methods
			private void ClearBuffer() { length = 0; }

            /// <summary>
            /// Перекодирует разрешенные в Windows-системе символы в символы регулярного выражения.
            /// </summary>
            /// <param name="pattern">Маска, на вход.</param>
            /// <returns>Строка регулярного выражения.</returns>
            private static string ConvertWildcards(string pattern)
		    {
			    if (string.IsNullOrEmpty(pattern)) 
				    return string.Empty;

                // Only * and ? are translated and square brackets escaped. Every other character
                // goes into the regex as it is.
                return pattern.Replace("*", ".*").Replace("?", ".").Replace("[", @"\[").Replace("]", @"\]");
		    }

			#region Потокобезопасность

			/// <summary>
			/// The driver always passes an empty name, and the outer processor uses only data.
			/// </summary>
			public delegate void CodeScannedHandler(object sender, string name, string data);

			#endregion

			#endregion
		}
	}
	#endregion
}
