// Stands in for a magnetic stripe reader of POS for .NET (the Msr that PosExplorer.CreateInstance gives). Open,
// claim and enable it, and its window takes swipes (StandInDeviceWindow.cs): the stripe "%track 1?;track 2?;track 3?"
// is split into its tracks at the sentinels, and DataEvent reports them (Track1Data..Track3Data, without sentinels; a
// track the card lacks is empty). A stripe that doesn't split so (no start sentinel, or a track without its end
// sentinel) is reported by ErrorEvent (ErrorCode.Extended, 201 - start sentinel, 202 - end sentinel). After each
// event, data events are disabled until DataEventEnabled is set again. Data is always given decoded.
using System.Text;
using System.Text.RegularExpressions;

namespace Microsoft.PointOfService
{
    internal sealed class StandInMsr : Msr
    {
        private const int ExtendedErrorStart = 201;
        private const int ExtendedErrorEnd = 202;

        private static readonly Regex Stripe = new Regex(@"^(?:%(?<track1>[^%;+?]*)\?)?(?:;(?<track2>[^%;+?]*)\?)?(?:[;+](?<track3>[^%;+?]*)\?)?$");

        private readonly string name;
        private StandInDeviceWindow window;
        private bool claimed;
        private bool enabled;
        private bool dataEventEnabled;
        private byte[] track1 = new byte[0];
        private byte[] track2 = new byte[0];
        private byte[] track3 = new byte[0];

        public StandInMsr(string name)
        {
            this.name = name;
        }

        public override event DataEventHandler DataEvent;

        public override event DeviceErrorEventHandler ErrorEvent;

        public override bool DeviceEnabled
        {
            get { return enabled; }
            set
            {
                enabled = value && claimed;
                if (enabled)
                {
                    window.Show();
                    window.Pump();
                }
                else if (window != null)
                {
                    window.Hide();
                }
            }
        }

        public override bool DataEventEnabled
        {
            get { return dataEventEnabled; }
            set
            {
                dataEventEnabled = value;
                if (window != null)
                {
                    window.Pump();
                }
            }
        }

        public override bool DecodeData { get; set; }

        public override byte[] Track1Data
        {
            get { return track1; }
        }

        public override byte[] Track2Data
        {
            get { return track2; }
        }

        public override byte[] Track3Data
        {
            get { return track3; }
        }

        public override void Open()
        {
            window = new StandInDeviceWindow(name, "Дорожки карты: %дорожка 1?;дорожка 2?;дорожка 3?", "Провести",
                () => enabled && dataEventEnabled, Swipe);
        }

        public override void Claim(int timeout)
        {
            claimed = true;
        }

        public override void Release()
        {
            DeviceEnabled = false;
            claimed = false;
        }

        public override void Close()
        {
            Release();
            window.Dispose();
            window = null;
        }

        private void Swipe(string stripe)
        {
            dataEventEnabled = false;
            var tracks = Stripe.Match(stripe);
            if (!tracks.Success)
            {
                var handler = ErrorEvent;
                if (handler != null)
                {
                    handler(this, new DeviceErrorEventArgs(ErrorCode.Extended, "%;+".IndexOf(stripe[0]) >= 0 ? ExtendedErrorEnd : ExtendedErrorStart));
                }
                return;
            }
            track1 = Encoding.ASCII.GetBytes(tracks.Groups["track1"].Value);
            track2 = Encoding.ASCII.GetBytes(tracks.Groups["track2"].Value);
            track3 = Encoding.ASCII.GetBytes(tracks.Groups["track3"].Value);
            var dataHandler = DataEvent;
            if (dataHandler != null)
            {
                dataHandler(this, new DataEventArgs(0));
            }
        }
    }
}
