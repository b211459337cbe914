using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Пользовательская категория продуктов
    /// </summary>
    [DataClass("ProductCategory")]
    public class ProductCategory : CachedEntity
    {
        private LocalizableValue name;

        protected ProductCategory()
        {
        }

        public ProductCategory(Guid id, string name)
            : base(id)
        {
            this.name = new LocalizableValue(name);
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

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
