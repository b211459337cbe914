/*
 * Display item that pairs a value with its shown text; equality and hashing look only at the
 * value.
 */
using System.Collections.Generic;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Значение с текстом для показа (пункт списка). Пункты равны, если равны их значения.
    /// </summary>
    public class ValueWithDescription<T>
    {
        private readonly string description;

        private readonly T value;

        public ValueWithDescription(string description, T value)
        {
            this.description = description;
            this.value = value;
        }

        public T Value
        {
            get { return value; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as ValueWithDescription<T>;
            // Description is ignored, so ("One", 1) equals ("First", 1), and a lookup by value
            // finds either.
            return other != null && EqualityComparer<T>.Default.Equals(value, other.value);
        }

        public override int GetHashCode()
        {
            return EqualityComparer<T>.Default.GetHashCode(value);
        }

        public override string ToString()
        {
            // Returns the description as the display text; a null description yields null.
            return description;
        }
    }
}
