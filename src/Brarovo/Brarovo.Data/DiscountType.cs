using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип скидки
    /// </summary>
    [DataClass("DiscountType")]
    public class DiscountType : CachedEntity
    {
        private LocalizableValue name;

        protected DiscountType()
        {
        }

        public DiscountType(Guid id, string name)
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
