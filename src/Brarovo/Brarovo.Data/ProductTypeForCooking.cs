/*
 * Cooking product type: a named server entity with a Def flag marking the default type; products
 * reference it through ProductTypeForCooking.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип продукта для приготовления
    /// </summary>
    [DataClass("ProductTypeForCooking")]
    public class ProductTypeForCooking : NamedEntity
    {
        /// <summary>
        /// False unless set through Def; neither constructor sets it.
        /// </summary>
        private bool def;

        protected ProductTypeForCooking()
        {
        }

        public ProductTypeForCooking(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Тип по умолчанию</summary>
        public bool Def
        {
            get { return def; }
            set { def = value; }
        }
    }
}
