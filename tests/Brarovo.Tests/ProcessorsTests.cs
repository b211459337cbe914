/*
 * Tests device input processors by feeding them data and collecting the cards they raise through
 * CardRollSucceeded. Config builds processor settings from "key=value" strings, and Reads
 * subscribes a list before any data arrives. For serial devices, Receive uses reflection to put a
 * port that reads given bytes into the device's private port field, then calls its private
 * DataReceived handler directly; SerialLine supplies that port by answering the port's stream
 * calls from a byte array. POS device tests type into the device's window instead and click its
 * accept button, and the front test reads the results from the main form's event list.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front;
using Brarovo.Input.Processors;
using Brarovo.Input.Processors.Parsec;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Input processors (part 007): their parsing of what a device sends, the stand-in POS devices fed through their
    /// windows, and the front that starts the processors from Loader. Serial data is handed to a processor's own
    /// DataReceived handler (Mono raises none) from a port that reads given bytes.
    /// </summary>
    public class ProcessorsTests
    {
        /// <summary>
        /// These flags reach the private instance fields and methods that the tests read or call
        /// through reflection.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        private static ICardReaderConfig Config(params string[] settings)
        {
            var values = new NameValueCollection();
            foreach (var setting in settings)
            {
                // The split happens at the first '=' only, so a value may itself contain '='; a
                // setting without '=' gives -1 and Substring throws ArgumentOutOfRangeException.
                var split = setting.IndexOf('=');
                values[setting.Substring(0, split)] = setting.Substring(split + 1);
            }
            return new AppSettingsCardReaderConfig(values);
        }

        private static List<MagnetTrackData> Reads(Processor processor)
        {
            var read = new List<MagnetTrackData>();
            // The returned list is live and fills as events fire, so it must be taken before any
            // data is fed.
            processor.CardRollSucceeded += (sender, e) => read.Add(e.Value);
            return read;
        }

        private static object Field(object owner, string name)
        {
            // GetField returns null for an unknown name, so a mistyped field fails here with
            // NullReferenceException.
            return owner.GetType().GetField(name, Private).GetValue(owner);
        }

        /// <summary>
        /// Hand the bytes of text to the DataReceived handler of a serial device, as the port would on data received
        /// </summary>
        private static void Receive(object device, string portField, string handler, string text)
        {
            // Whatever port the device held is replaced by one that reads text as ASCII bytes.
            device.GetType().GetField(portField, Private).SetValue(device, SerialLine.Open(text));
            // SerialDataReceivedEventArgs has no public constructor, so it is built through its
            // non-public one with SerialData.Chars.
            var received = (SerialDataReceivedEventArgs)Activator.CreateInstance(typeof(SerialDataReceivedEventArgs), Private, null,
                new object[] { SerialData.Chars }, null);
            device.GetType().GetMethod(handler, Private).Invoke(device, new object[] { null, received });
        }

        /// <summary>An open serial port whose line holds the given bytes (Mono's port reads through ISerialStream)</summary>
        private sealed class SerialLine : RealProxy
        {
            private readonly byte[] data;
            /// <summary>
            /// position counts the bytes already handed out; each Read moves it forward, so data is
            /// never read twice.
            /// </summary>
            private int position;

            /// <summary>
            /// The stream interface is internal, so it is looked up by name; the transparent proxy
            /// then implements it for the port.
            /// </summary>
            private SerialLine(byte[] data)
                : base(typeof(SerialPort).Assembly.GetType("System.IO.Ports.ISerialStream"))
            {
                this.data = data;
            }

            public static SerialPort Open(string text)
            {
                var port = new SerialPort();
                // Setting the private stream and is_open fields lets the port read without ever
                // opening a device.
                typeof(SerialPort).GetField("stream", Private).SetValue(port, new SerialLine(Encoding.ASCII.GetBytes(text)).GetTransparentProxy());
                typeof(SerialPort).GetField("is_open", Private).SetValue(port, true);
                return port;
            }

            public override IMessage Invoke(IMessage message)
            {
                var call = (IMethodCallMessage)message;
                object result = null;
                // BytesToRead reports the bytes still unread and drops to 0 once everything has
                // been consumed.
                if (call.MethodName == "get_BytesToRead")
                {
                    result = data.Length - position;
                }
                else if (call.MethodName == "Read")
                {
                    // Read(buffer, offset, count) arrives with its arguments in that order; at
                    // most the remaining bytes are copied, and 0 is returned at the end of the
                    // data.
                    var count = Math.Min((int)call.Args[2], data.Length - position);
                    Array.Copy(data, position, (byte[])call.Args[0], (int)call.Args[1], count);
                    position += count;
                    result = count;
                }
                // All other calls, such as void ones, get a null result.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        [Fact]
        public void ComCardReaderFindsTrackByPatternOrPrefixAndSuffixAndConvertsHexToDecimal()
        {
            // Each case builds a new processor, so the pattern, prefix and hex settings of one
            // case never carry over to the next.
            Func<string, string[], string> read = (line, settings) =>
            {
                var processor = new ComCardProcessor();
                var reads = Reads(processor);
                processor.Configurate(Config(new[] { "ComBraratroCardPort=COM9" }.Concat(settings).ToArray()));
                Receive(Field(processor, "driver"), "port", "port_DataReceived", line);
                // SingleOrDefault gives null when no card was read and throws if a line produced
                // more than one.
                return reads.Select(track => track.Track2).SingleOrDefault();
            };

            Assert.Equal("1234567", read("C:1234567;\r", new[] { "ComCardReaderTrackPattern=C:(?<track>\\d+);" }));
            // The trackBin group turns the captured characters into their hex codes: 'A' is 0x41
            // and 'B' is 0x42, giving "4142".
            Assert.Equal("4142", read("<AB>", new[] { "ComCardReaderTrackPattern=<(?<trackBin>..)>" }));
            // Prefix and suffix with wildcards; hex to decimal as one number (1) or byte by byte (2); trailing slash
            Assert.Equal("662316/", read("[7]0A1B2C#\r", new[] { "ComCardReaderPrefix=[?]", "ComCardReaderSuffix=#",
                "ComCardReaderHex=true", "ComCardReaderHexToDec=1", "ComCardReaderAddTrailingSlash=true" }));
            // Byte by byte, each byte becomes three decimal digits: 0A→010, 1B→027, 2C→044. This
            // line ends in '\n' alone.
            Assert.Equal("010027044", read("0A1B2C\n", new[] { "ComCardReaderHex=true", "ComCardReaderHexToDec=2" }));
            Assert.Equal("662316", read("[7]0A1B2C#\r\n", new[] { "ComCardReaderPrefix=[?]", "ComCardReaderSuffix=#",
                "ComCardReaderHex=true", "ComCardReaderHexToDec=1" }));
            // "X" does not match the '[' that the prefix "[?]" demands, so no card is read.
            Assert.Null(read("X0A1B2C#\r", new[] { "ComCardReaderPrefix=[?]", "ComCardReaderSuffix=#", "ComCardReaderHex=true" }));
            Assert.Null(read("123", new string[0]));

            // A prefix can't end with '*'
            Assert.Throws<BrarovoException>(() => new ComCardProcessor().Configurate(Config("ComBraratroCardPort=COM9", "ComCardReaderPrefix=A*")));
        }

        [Fact]
        public void ProximusAndKodosReadersTakeCardFromTheirFrames()
        {
            var proximus = new ProximusRDProcessor();
            var proximusReads = Reads(proximus);
            proximus.Configurate(Config("ProximusPortName=COM5", "ProximusDataLength=6"));
            // The card is 123456, the last six digits before the closing '#', in line with
            // ProximusDataLength=6; Raw holds those same digits.
            Receive(proximus, "serialPort", "SerialPortDataReceived", "\r\n#F0100123456#\r\n");
            var card = Assert.Single(proximusReads);
            Assert.Equal("123456", card.Track2);
            Assert.Equal("123456", card.Raw);

            var kodos = new KodosRDProcessor();
            var kodosReads = Reads(kodos);
            kodos.Configurate(Config("KodosPortName=COM6", "KodosPrefix=R?:", "KodosSuffix=;"));
            // "W1:" fails the prefix "R?:", so only the second line yields a card, with '?'
            // matching the '1'; Raw keeps the prefix and suffix that Track2 drops.
            Receive(kodos, "serialPort", "SerialPortDataReceived", "W1:004512;\r\n");
            Receive(kodos, "serialPort", "SerialPortDataReceived", "R1:004512;\r\n");
            card = Assert.Single(kodosReads);
            Assert.Equal("004512", card.Track2);
            Assert.Equal("R1:004512;", card.Raw);
        }

        [Fact]
        public void ParsecReaderNeedsItsLibraryAndReportsCardNumberAsTrack2()
        {
            var processor = new ParsecProcessor();
            // The enabled setting alone does not make the reader active in this environment.
            Assert.False(processor.CheckIsActive(Config("ParsecReaderEnabled=true")));

            var reads = Reads(processor);
            // prx08.dll is a 32-bit Windows library: the reader is made and subscribed, then opening it fails
            Assert.Throws<DllNotFoundException>(() => processor.Attach());
            // Calling ParsecUtil's private FireCardDetected directly shows that the processor
            // relays a detected number as a card.
            typeof(ParsecUtil).GetMethod("FireCardDetected", Private).Invoke(Field(processor, "parsecUtil"), new object[] { "3735928559" });
            var card = Assert.Single(reads);
            Assert.Equal("3735928559", card.Track2);
            Assert.Null(card.Track1);
        }

        private static Form StandInWindow(string device)
        {
            // A device window is found by its title; SingleOrDefault gives null once the window is
            // closed and throws if two are open.
            return Application.OpenForms.Cast<Form>().SingleOrDefault(form => form.Text == device + " (stand-in)");
        }

        private static void Feed(string device, string input)
        {
            var window = StandInWindow(device);
            // The window's only text box takes the input, and clicking its AcceptButton submits it
            // the way Enter would.
            window.Controls.OfType<TextBox>().Single().Text = input;
            ((Button)window.AcceptButton).PerformClick();
        }

        [Fact]
        public void OposScannerReportsEachCodeScannedOnItsDevice()
        {
            var processor = new BarcodeProcessor();
            var reads = Reads(processor);
            var config = Config("OPOSBarcodeScanerName=Scanner 1");
            Assert.True(processor.CheckIsActive(config));
            processor.Configurate(config);
            // Attach and then Claim come before any input; Release and Detach run in the reverse
            // order in finally.
            processor.Attach();
            processor.Claim();
            try
            {
                Feed("Scanner 1", "4600000000007");
                Feed("Scanner 1", "0123456789012");
                Assert.Equal(new[] { "4600000000007", "0123456789012" }, reads.Select(code => code.Track2));
                // Track1 and Track3 carry XML naming the driver class and the device, not the
                // scanned code.
                Assert.Equal("<barcode class=\"Brarovo.Input.Processors.BarcodeDrivers.BarcodeOPOSDriver\"/>", reads[0].Track1);
                Assert.Equal("<OPOSDriver name=\"Scanner 1\"/>", reads[0].Track3);
            }
            finally
            {
                processor.Release();
                processor.Detach();
            }
            Assert.Null(StandInWindow("Scanner 1"));
        }

        [Fact]
        public void FrontStartsLoaderProcessorsAndShowsCardsSwipedOnStripeReader()
        {
            // These settings turn on the POS card reader and name its device "Msr 1", which is the
            // window fed below.
            var settings = new NameValueCollection { { "IsPOSCardReader", "true" }, { "ServiceObjectName", "Msr 1" } };
            using (var window = new MainForm())
            {
                var host = new InputProcessorHost(new AppSettingsCardReaderConfig(settings), window);
                // Each processor from Loader logs its state as a row in window.Events.
                host.Start(Loader.GetFrontProcessors());
                try
                {
                    var rows = window.Events.Items.Cast<ListViewItem>();
                    // state takes the last row for a processor name: column 1 holds the name and
                    // column 2 the state; Last throws if the processor logged nothing.
                    Func<string, string> state = name => rows.Last(row => row.SubItems[1].Text == name).SubItems[2].Text;
                    Assert.Equal("включён", state("POSProcessor"));
                    Assert.Equal("не используется", state("KeysProcessor"));
                    Assert.Equal("не используется", state("ZReaderProcessor"));

                    Feed("Msr 1", "%B4000001234567899^CARDHOLDER/TEST^2512101?;4000001234567899=2512101?");
                    Feed("Msr 1", "4000001234567899=2512101");
                    Feed("Msr 1", "%B4000001234567899^CARDHOLDER/TEST^2512101?;4000001234567899=2512101");
                    Feed("Msr 1", ";6006491234=4912?;0123?");
                    // Only the first and fourth swipes log a read; the second and third, whose
                    // data doesn't end in '?', log none. Columns 3 and 4 show Track2 and the other
                    // track without their sentinels.
                    var cards = rows.Where(row => row.SubItems[2].Text == "считано").Select(row => row.SubItems[3].Text + " | " + row.SubItems[4].Text);
                    Assert.Equal(new[] { "4000001234567899=2512101 | B4000001234567899^CARDHOLDER/TEST^2512101", "6006491234=4912 | 0123" }, cards);
                }
                finally
                {
                    // Stop runs even when an assertion fails, so the device window is closed, and
                    // the check after this block confirms it.
                    host.Stop();
                }
                Assert.Null(StandInWindow("Msr 1"));
            }
        }
    }
}
