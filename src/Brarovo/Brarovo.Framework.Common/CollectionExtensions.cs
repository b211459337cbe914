/*
 * Small helpers for collections, dictionaries and arrays: bulk add and remove, lookup with a
 * default, an emptiness test, and index search by predicate or by equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Brarovo.Framework.Common
{
    public static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                collection.Add(item);
            }
        }

        /// <summary>
        /// Удалить из коллекции все перечисленные элементы
        /// </summary>
        public static void Remove<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            // Each listed item is removed once per occurrence in items; an item that is not in the
            // collection is ignored.
            foreach (var item in items)
            {
                collection.Remove(item);
            }
        }

        /// <summary>
        /// Значение по ключу или defaultValue, если ключа нет
        /// </summary>
        public static V GetOrDefault<K, V>(this IDictionary<K, V> dictionary, K key, V defaultValue)
        {
            V value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static bool IsEmpty(this IEnumerable items)
        {
            // Moves at most one step, so even a long or lazy sequence is not enumerated in full.
            var enumerator = items.GetEnumerator();
            return !enumerator.MoveNext();
        }

        public static ReadOnlyCollection<T> AsReadOnly<T>(this T[] array)
        {
            return Array.AsReadOnly(array);
        }

        /// <summary>
        /// Индекс первого элемента, удовлетворяющего условию, или -1
        /// </summary>
        public static int IndexOf<T>(this IList<T> list, Func<T, bool> predicate)
        {
            // Stops at the first match; the predicate is not called for later elements.
            for (var i = 0; i < list.Count; i++)
            {
                if (predicate(list[i]))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Индекс первого элемента, равного value, или -1
        /// </summary>
        public static int IndexOf<T>(this IEnumerable<T> items, T value)
        {
            var i = 0;
            foreach (var item in items)
            {
                // Uses the default equality comparer for T, so overridden Equals applies and a
                // null value matches a null item.
                if (EqualityComparer<T>.Default.Equals(item, value))
                {
                    return i;
                }
                i++;
            }
            return -1;
        }

        /// <summary>
        /// Заменить содержимое списка элементами другого списка
        /// </summary>
        public static void Set<T>(this List<T> list, List<T> items)
        {
            // items must be a different list; if the same instance is passed, Clear empties it
            // first and nothing is added back.
            list.Clear();
            list.AddRange(items);
        }
    }
}
