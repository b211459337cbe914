/*
 * Line of an outgoing invoice; every value, including the optional container id, price, sum and
 * discount sum, is handed to the shared invoice-item base.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка расходной накладной
    /// </summary>
    [DataClass("OutgoingInvoiceItem")]
    public class OutgoingInvoiceItem : AbstractInvoiceItem
    {
        protected OutgoingInvoiceItem()
        {
        }

        public OutgoingInvoiceItem(Guid id, Product product, decimal amount, Store store, Guid? containerId, decimal? price, decimal? sum, decimal? discountSum)
            : base(id, product, amount, store, containerId, price, sum, discountSum)
        {
        }
    }
}
