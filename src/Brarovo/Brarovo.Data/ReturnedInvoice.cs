/*
 * Returned invoice for sending products back to a supplier; it shares the outgoing document base
 * with OutgoingInvoice and differs by reporting its kind as RETURNED_INVOICE.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Возвратная накладная: возврат продуктов поставщику
    /// </summary>
    [DataClass("ReturnedInvoice")]
    public class ReturnedInvoice : AbstractOutgoingDocument
    {
        protected ReturnedInvoice()
        {
        }

        public ReturnedInvoice(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store defaultStore, Account accountTo)
            : base(id, documentNumber, dateIncoming, comment, defaultStore, accountTo)
        {
        }

        /// <summary>
        /// Unlike OutgoingInvoice, it has no revenue account of its own.
        /// </summary>
        public override DocumentType DocumentType
        {
            get { return DocumentType.RETURNED_INVOICE; }
        }
    }
}
