/*
 * Untyped pair of objects compared by value, so two separately built pairs with equal members
 * match as dictionary keys.
 */
namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Пара значений; сравнивается по значениям (годится как ключ словаря)
    /// </summary>
    public class Pair
    {
        protected Pair()
        {
        }

        public Pair(object first, object second)
        {
            First = first;
            Second = second;
        }

        public object First { get; set; }

        public object Second { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Pair;
            // Static object.Equals treats two nulls as equal, and an instance of any subclass
            // passes the as-cast.
            return other != null && Equals(First, other.First) && Equals(Second, other.Second);
        }

        public override int GetHashCode()
        {
            // Null members hash as 0; e.g. member hashes 1 and 2 give 397 ^ 2 = 399, and the
            // multiplication wraps rather than throwing.
            return ((First == null ? 0 : First.GetHashCode()) * 397) ^ (Second == null ? 0 : Second.GetHashCode());
        }

        public override string ToString()
        {
            return "(" + First + ", " + Second + ")";
        }
    }
}
