/*
 * Represents a line of a returned invoice. It adds nothing to AbstractInvoiceItem, and the public
 * constructor passes all eight arguments to the base unchanged, so any line behaviour comes from
 * the base class.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка возвратной накладной
    /// </summary>
    [DataClass("ReturnedInvoiceItem")]
    public class ReturnedInvoiceItem : AbstractInvoiceItem
    {
        protected ReturnedInvoiceItem()
        {
        }

        public ReturnedInvoiceItem(Guid id, Product product, decimal amount, Store store, Guid? containerId, decimal? price, decimal? sum, decimal? discountSum)
            : base(id, product, amount, store, containerId, price, sum, discountSum)
        {
        }
    }
}
