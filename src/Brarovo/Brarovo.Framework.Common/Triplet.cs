/*
 * Holds three typed mutable values; unlike the pairs, it keeps reference equality, so two triplets
 * with equal members are not equal.
 */
namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Тройка значений
    /// </summary>
    public class Triplet<A, B, C>
    {
        public Triplet(A first, B second, C third)
        {
            First = first;
            Second = second;
            Third = third;
        }

        public A First { get; set; }

        public B Second { get; set; }

        public C Third { get; set; }
    }
}
