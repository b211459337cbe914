using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип продукта. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому значения можно сравнивать через ==.
    /// </summary>
    [DataClass("ProductType")]
    public sealed class ProductType : IObjectReference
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

        private readonly string name;

        [NonSerialized]
        private readonly string localName;

        [NonSerialized]
        private readonly bool accountable;

        private ProductType(string name, string localName, bool accountable)
        {
            this.name = name;
            this.localName = localName;
            this.accountable = accountable;
        }

        /// <summary>Остатки продуктов этого типа учитываются на складах</summary>
        public bool Accountable
        {
            get { return accountable; }
        }

        public object GetRealObject(StreamingContext context)
        {
            return VALUES.First(v => v.name == name);
        }

        /// <summary>
        /// Название значения на языке пользователя
        /// </summary>
        public override string ToString()
        {
            return localName;
        }
    }
}
