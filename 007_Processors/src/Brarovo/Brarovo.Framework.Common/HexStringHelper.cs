/*
 * Writes bytes as uppercase two-digit hex, so {0x0A, 0xFF} gives "0AFF". The ranged overload
 * converts length bytes starting at offset.
 */
using System.Text;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Запись байтов шестнадцатеричной строкой ("0A1B2C")
    /// </summary>
    public static class HexStringHelper
    {
        public static string ToHexString(byte[] data)
        {
            return ToHexString(data, 0, data.Length);
        }

        public static string ToHexString(byte[] data, int offset, int length)
        {
            // Two characters per byte, so the capacity is exact.
            var result = new StringBuilder(length * 2);
            for (var i = offset; i < offset + length; i++)
            {
                result.Append(data[i].ToString("X2"));
            }
            return result.ToString();
        }
    }
}
