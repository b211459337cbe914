namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Создание пар с выводом типов
    /// </summary>
    public static class Tuples
    {
        public static Pair<A, B> Pair<A, B>(A first, B second)
        {
            return new Pair<A, B>(first, second);
        }
    }
}
