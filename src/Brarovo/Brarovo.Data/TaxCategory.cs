using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Налоговая категория продуктов: ставка НДС
    /// </summary>
    [DataClass("TaxCategory")]
    public class TaxCategory : CachedEntity
    {
        private LocalizableValue name;

        private decimal vatPercent;

        protected TaxCategory()
        {
        }

        public TaxCategory(Guid id, string name)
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

        /// <summary>Ставка НДС, %</summary>
        public decimal VatPercent
        {
            get { return vatPercent; }
            set { vatPercent = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
