using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка приходной накладной
    /// </summary>
    [DataClass("IncomingInvoiceItem")]
    public class IncomingInvoiceItem : AbstractInvoiceItem
    {
        protected IncomingInvoiceItem()
        {
        }

        public IncomingInvoiceItem(Guid id, Product product, decimal amount, Store store, Guid? containerId, decimal? price, decimal? sum, decimal? discountSum)
            : base(id, product, amount, store, containerId, price, sum, discountSum)
        {
        }

        /// <summary>Фактически принятое количество (null - как в документе поставщика)</summary>
        public decimal? ActualAmount { get; set; }

        /// <summary>Продукт так, как его называет поставщик (null - не сопоставлен)</summary>
        public Product SupplierProduct { get; set; }
    }
}
