/*
 * Extension forms of the string null checks and of string.Join, callable on the value itself.
 */
using System.Collections.Generic;

namespace Brarovo.Framework.Common
{
    public static class StringExtensions
    {
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        /// <summary>
        /// Строки через разделитель
        /// </summary>
        public static string Join(this IEnumerable<string> values, string separator)
        {
            // Null elements join as empty strings: {"a", null, "b"} with "," gives "a,,b".
            return string.Join(separator, values);
        }
    }
}
