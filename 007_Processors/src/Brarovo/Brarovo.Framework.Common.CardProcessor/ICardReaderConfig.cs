/*
 * Read-only settings for every supported card and barcode input device, grouped by device kind:
 * keyboard reader, barcode scanners, COM-port reader, PC/SC, and three other reader families.
 * Processor implementations receive it in CheckIsActive and Configurate.
 */
using System.Collections.Generic;

namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// Настройки устройств ввода карт и штрих-кодов
    /// </summary>
    public interface ICardReaderConfig
    {
        #region Клавиатурный считыватель

        /// <summary>Карты читает внешний считыватель POS (тогда клавиатурный не используется)</summary>
        bool IsPOSCardReader { get; }

        /// <summary>Разбирать символьные сообщения (WM_CHAR), а не коды клавиш</summary>
        bool IsUnicode { get; }

        /// <summary>
        /// Prefix and suffix are codes that frame the keyboard reader's input; Configured reports
        /// whether they are set.
        /// </summary>
        List<int> CardReaderPrefix { get; }

        List<int> CardReaderSuffix { get; }

        /// <summary>Время на считывание карты, мс</summary>
        uint Timeout { get; }

        /// <summary>Префикс и суффикс считывателя настроены</summary>
        bool Configured { get; }

        #endregion

        #region Сканеры штрих-кодов

        /// <summary>
        /// These lists allow several OPOS scanners and several COM scanner ports at once.
        /// </summary>
        List<string> OPOSBarcodeScanerName { get; }

        List<string> ComBarcodeScanerPort { get; }

        bool UseKeyboardBarcodeScaner { get; }

        #endregion

        #region Считыватель на COM-порту

        string ComBraratroCardPort { get; }

        int? ComCardReaderBaudrate { get; }

        string ComCardReaderTrackPattern { get; }

        int? ComCardReaderMinBytes { get; }

        string ComCardReaderPrefix { get; }

        string ComCardReaderSuffix { get; }

        bool ComCardReaderHex { get; }

        int? ComCardReaderHexToDec { get; }

        bool ComCardReaderIsHardwareFlowControl { get; }

        bool ComCardReaderAddTrailingSlash { get; }

        #endregion

        #region PC/SC

        string PCSCCardReaderName { get; }

        /// <summary>
        /// Nullable byte; PCSCSmartCardReader takes the UID length as a byte, where 0 means the
        /// whole UID.
        /// </summary>
        byte? PCSCCardUIDLength { get; }

        #endregion

        #region Proximus, Kodos, Parsec

        string ProximusPortName { get; }

        int? ProximusDataLength { get; }

        string KodosPortName { get; }

        string KodosPrefix { get; }

        string KodosSuffix { get; }

        bool ParsecReaderHex { get; }

        bool ParsecReaderEnabled { get; }

        #endregion
    }
}
