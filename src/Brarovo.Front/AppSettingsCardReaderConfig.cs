/*
 * Adapts a settings collection to the card reader config interface. Every property reads its key
 * again on each access and parses it with one of four helpers, so nothing is cached and a changed
 * collection is seen at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using Brarovo.Framework.POS;

namespace Brarovo.Front
{
    /// <summary>
    /// Настройки устройств ввода из appSettings (ключи - имена свойств; списки через запятую или точку с запятой)
    /// </summary>
    public class AppSettingsCardReaderConfig : IPOSCardReaderConfig
    {
        private readonly NameValueCollection settings;

        public AppSettingsCardReaderConfig(NameValueCollection settings)
        {
            this.settings = settings;
        }

        public bool IsPOSCardReader { get { return Bool("IsPOSCardReader"); } }
        public bool IsUnicode { get { return Bool("IsUnicode"); } }
        public List<int> CardReaderPrefix { get { return Ints("CardReaderPrefix"); } }
        public List<int> CardReaderSuffix { get { return Ints("CardReaderSuffix"); } }
        /// <summary>
        /// A missing value gives 0. A negative value is cast to uint, so -1 becomes 4294967295 when
        /// overflow checking is off.
        /// </summary>
        public uint Timeout { get { return (uint)(Int("Timeout") ?? 0); } }
        public bool Configured { get { return Bool("Configured"); } }
        public string ServiceObjectName { get { return settings["ServiceObjectName"]; } }

        public List<string> OPOSBarcodeScanerName { get { return Strings("OPOSBarcodeScanerName"); } }
        public List<string> ComBarcodeScanerPort { get { return Strings("ComBarcodeScanerPort"); } }
        public bool UseKeyboardBarcodeScaner { get { return Bool("UseKeyboardBarcodeScaner"); } }

        public string ComBraratroCardPort { get { return settings["ComBraratroCardPort"]; } }
        public int? ComCardReaderBaudrate { get { return Int("ComCardReaderBaudrate"); } }
        public string ComCardReaderTrackPattern { get { return settings["ComCardReaderTrackPattern"]; } }
        public int? ComCardReaderMinBytes { get { return Int("ComCardReaderMinBytes"); } }
        public string ComCardReaderPrefix { get { return settings["ComCardReaderPrefix"]; } }
        public string ComCardReaderSuffix { get { return settings["ComCardReaderSuffix"]; } }
        public bool ComCardReaderHex { get { return Bool("ComCardReaderHex"); } }
        public int? ComCardReaderHexToDec { get { return Int("ComCardReaderHexToDec"); } }
        public bool ComCardReaderIsHardwareFlowControl { get { return Bool("ComCardReaderIsHardwareFlowControl"); } }
        public bool ComCardReaderAddTrailingSlash { get { return Bool("ComCardReaderAddTrailingSlash"); } }

        public string PCSCCardReaderName { get { return settings["PCSCCardReaderName"]; } }
        /// <summary>
        /// The int is narrowed to byte, so 300 becomes 44 when overflow checking is off; a missing
        /// value stays null.
        /// </summary>
        public byte? PCSCCardUIDLength { get { return (byte?)Int("PCSCCardUIDLength"); } }

        public string ProximusPortName { get { return settings["ProximusPortName"]; } }
        public int? ProximusDataLength { get { return Int("ProximusDataLength"); } }
        public string KodosPortName { get { return settings["KodosPortName"]; } }
        public string KodosPrefix { get { return settings["KodosPrefix"]; } }
        public string KodosSuffix { get { return settings["KodosSuffix"]; } }
        public bool ParsecReaderHex { get { return Bool("ParsecReaderHex"); } }
        public bool ParsecReaderEnabled { get { return Bool("ParsecReaderEnabled"); } }

        private bool Bool(string key)
        {
            // Only "true" in any letter case counts; a missing key, "1" and "yes" all give false.
            return string.Equals(settings[key], "true", StringComparison.OrdinalIgnoreCase);
        }

        private int? Int(string key)
        {
            // Null or empty text gives null. Other text is parsed with the invariant culture,
            // which allows surrounding spaces, so " 42 " gives 42 while "  " or "x" throws.
            return string.IsNullOrEmpty(settings[key]) ? (int?)null : int.Parse(settings[key], CultureInfo.InvariantCulture);
        }

        private List<int> Ints(string key)
        {
            // "2;13" gives [2, 13]. Values are read as decimal only, and any entry that cannot be
            // parsed throws for the whole list.
            return Strings(key).Select(value => int.Parse(value, CultureInfo.InvariantCulture)).ToList();
        }

        private List<string> Strings(string key)
        {
            // " COM1; COM2,," gives ["COM1", "COM2"], and a missing key gives an empty list. Empty
            // pieces are removed before trimming, so a piece made only of spaces stays in the list
            // as an empty string.
            return (settings[key] ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(value => value.Trim()).ToList();
        }
    }
}
