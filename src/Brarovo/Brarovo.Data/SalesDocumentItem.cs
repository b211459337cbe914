/*
 * Represents a line of a sales act. It adds no fields or logic to AbstractInvoiceItem, and its
 * public constructor forwards all eight arguments to the base unchanged.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка акта реализации
    /// </summary>
    [DataClass("SalesDocumentItem")]
    public class SalesDocumentItem : AbstractInvoiceItem
    {
        protected SalesDocumentItem()
        {
        }

        public SalesDocumentItem(Guid id, Product product, decimal amount, Store store, Guid? containerId, decimal? price, decimal? sum, decimal? discountSum)
            : base(id, product, amount, store, containerId, price, sum, discountSum)
        {
        }
    }
}
