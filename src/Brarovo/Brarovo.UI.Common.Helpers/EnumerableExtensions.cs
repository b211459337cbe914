using System;
using System.Collections;
using System.Linq;

namespace Brarovo.UI.Common.Helpers
{
    /// <summary>
    /// Списки объектов в тексте экранов
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Объекты списка текстом (их ToString) через separator
        /// </summary>
        public static string AsString(this IEnumerable items, string separator)
        {
            return string.Join(separator, items.Cast<object>().Select(Convert.ToString));
        }
    }
}
