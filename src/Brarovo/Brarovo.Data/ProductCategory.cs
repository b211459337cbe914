/*
 * User-defined product category: a named server entity holding only an id and localizable name,
 * referenced by both products and product groups.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Пользовательская категория продуктов
    /// </summary>
    [DataClass("ProductCategory")]
    public class ProductCategory : NamedEntity
    {
        protected ProductCategory()
        {
        }

        public ProductCategory(Guid id, string name)
            : base(id, name)
        {
        }
    }
}
