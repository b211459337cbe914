using System.Linq;

namespace Brarovo.Framework.Common
{
    public static class ObjectExtensions
    {
        /// <summary>
        /// Значение равно одному из перечисленных
        /// </summary>
        public static bool In<T>(this T value, params T[] values)
        {
            return values.Contains(value);
        }
    }
}
