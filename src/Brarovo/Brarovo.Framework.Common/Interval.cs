namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Интервал значений от From до To
    /// </summary>
    public class Interval<T>
    {
        public Interval(T from, T to)
        {
            From = from;
            To = to;
        }

        public T From { get; private set; }

        public T To { get; private set; }
    }
}
