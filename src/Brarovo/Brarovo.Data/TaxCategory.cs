/*
 * A named entity that holds a product tax category's VAT rate as a percentage. The constructor
 * does not set the rate, so it stays 0 until it is assigned.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Налоговая категория продуктов: ставка НДС
    /// </summary>
    [DataClass("TaxCategory")]
    public class TaxCategory : NamedEntity
    {
        /// <summary>
        /// A plain percentage value, with no range check on assignment.
        /// </summary>
        private decimal vatPercent;

        protected TaxCategory()
        {
        }

        public TaxCategory(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Ставка НДС, %</summary>
        public decimal VatPercent
        {
            get { return vatPercent; }
            set { vatPercent = value; }
        }
    }
}
