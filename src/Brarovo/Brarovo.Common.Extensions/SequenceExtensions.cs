/*
 * Wraps one value in a one-element sequence.
 */
using System.Collections.Generic;

namespace Brarovo.Common.Extensions
{
    public static class SequenceExtensions
    {
        /// <summary>
        /// Последовательность из одного элемента
        /// </summary>
        public static IEnumerable<T> AsSequence<T>(this T item)
        {
            // A null item still yields one element: null.
            return new[] { item };
        }
    }
}
