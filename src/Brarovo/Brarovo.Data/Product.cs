using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Продукт (блюдо, товар, модификатор)
    /// </summary>
    [DataClass("Product")]
    public class Product : CachedEntity
    {
        private LocalizableValue name;

        private decimal price;

        protected Product()
        {
        }

        public Product(Guid id, string name, decimal price)
            : base(id)
        {
            this.name = new LocalizableValue(name);
            this.price = price;
        }

        /// <summary>Название</summary>
        public LocalizableValue Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
        }

        /// <summary>Цена</summary>
        public decimal Price
        {
            get { return price; }
            set { price = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
