/*
 * Product size as a named server entity holding only an id and localizable name.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Размер продукта
    /// </summary>
    [DataClass("ProductSize")]
    public class ProductSize : NamedEntity
    {
        protected ProductSize()
        {
        }

        public ProductSize(Guid id, string name)
            : base(id, name)
        {
        }
    }
}
