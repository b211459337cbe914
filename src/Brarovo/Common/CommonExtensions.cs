using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    public static class CommonExtensions
    {
        /// <summary>
        /// Значение не равно ни одному из перечисленных
        /// </summary>
        public static bool NotIn<T>(this T value, params T[] values)
        {
            return !values.Contains(value);
        }

        /// <summary>
        /// Множество значений selector от элементов последовательности
        /// </summary>
        public static HashSet<R> ToHashSet<T, R>(this IEnumerable<T> items, Func<T, R> selector)
        {
            return new HashSet<R>(items.Select(selector));
        }
    }
}
