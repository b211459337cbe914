/*
 * Typed counterpart of Pair, compared by value so it can key dictionaries and groupings; it does
 * not derive from the untyped Pair, so the two never compare equal.
 */
using System.Collections.Generic;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Типизированная пара значений; сравнивается по значениям (годится как ключ словаря и группировки)
    /// </summary>
    public class Pair<A, B>
    {
        protected Pair()
        {
        }

        public Pair(A first, B second)
        {
            First = first;
            Second = second;
        }

        public A First { get; set; }

        public B Second { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Pair<A, B>;
            // Default comparers use IEquatable where the type provides it and treat two nulls as
            // equal.
            return other != null && EqualityComparer<A>.Default.Equals(First, other.First) && EqualityComparer<B>.Default.Equals(Second, other.Second);
        }

        public override int GetHashCode()
        {
            // A null member hashes as 0, so (null, null) hashes to 0.
            return (EqualityComparer<A>.Default.GetHashCode(First) * 397) ^ EqualityComparer<B>.Default.GetHashCode(Second);
        }

        public override string ToString()
        {
            return "(" + First + ", " + Second + ")";
        }
    }
}
