/*
 * The exception the product throws for its own errors, carrying only a message.
 */
using System;

namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Ошибка продукта
    /// </summary>
    [Serializable]
    public class BrarovoException : Exception
    {
        public BrarovoException(string message)
            : base(message)
        {
        }
    }
}
