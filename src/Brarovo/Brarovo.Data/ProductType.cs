using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип продукта. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("ProductType")]
    public sealed class ProductType : StaticValue<ProductType>
    {
        /// <summary>Товар</summary>
        public static readonly ProductType GOODS = new ProductType("GOODS", "Товар", true);

        /// <summary>Блюдо (списывается по техкарте)</summary>
        public static readonly ProductType DISH = new ProductType("DISH", "Блюдо", false);

        /// <summary>Заготовка (полуфабрикат)</summary>
        public static readonly ProductType PREPARED = new ProductType("PREPARED", "Заготовка", true);

        /// <summary>Услуга</summary>
        public static readonly ProductType SERVICE = new ProductType("SERVICE", "Услуга", false);

        /// <summary>Модификатор</summary>
        public static readonly ProductType MODIFIER = new ProductType("MODIFIER", "Модификатор", false);

        public static readonly IEnumerable<ProductType> VALUES = new[] { GOODS, DISH, PREPARED, SERVICE, MODIFIER };

        [NonSerialized]
        private readonly bool accountable;

        private ProductType(string name, string localName, bool accountable)
            : base(name, localName)
        {
            this.accountable = accountable;
        }

        /// <summary>Остатки продуктов этого типа учитываются на складах</summary>
        public bool Accountable
        {
            get { return accountable; }
        }
    }
}
