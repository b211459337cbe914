namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// Данные считанной карты: дорожки 1-3 и исходные данные устройства
    /// </summary>
    public class MagnetTrackData
    {
        public MagnetTrackData(string track1, string track2, string track3)
            : this(track1, track2, track3, null)
        {
        }

        public MagnetTrackData(string track1, string track2, string track3, string raw)
        {
            Track1 = track1;
            Track2 = track2;
            Track3 = track3;
            Raw = raw;
        }

        public string Track1 { get; private set; }

        /// <summary>Номер карты (дорожка 2)</summary>
        public string Track2 { get; private set; }

        public string Track3 { get; private set; }

        /// <summary>Данные в том виде, как их передало устройство</summary>
        public string Raw { get; private set; }
    }
}
