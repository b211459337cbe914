/*
 * Joins the user-language names of named objects into one display string.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Framework.Common
{
    public static class NamedExtensions
    {
        /// <summary>
        /// Названия объектов через разделитель
        /// </summary>
        public static string AsString(this IEnumerable<INamed> items, string separator = ", ")
        {
            // Names appear in the order the sequence yields them.
            return string.Join(separator, items.Select(item => item.NameLocal));
        }
    }
}
