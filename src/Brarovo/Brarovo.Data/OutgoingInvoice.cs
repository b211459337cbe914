/*
 * Outgoing invoice document: an outgoing document from a default store to an account that reports
 * its kind as OUTGOING_INVOICE and carries the counterparty settlement account its revenue is
 * booked to.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Расходная накладная
    /// </summary>
    [DataClass("OutgoingInvoice")]
    public class OutgoingInvoice : AbstractOutgoingDocument
    {
        protected OutgoingInvoice()
        {
        }

        public OutgoingInvoice(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store defaultStore, Account accountTo)
            : base(id, documentNumber, dateIncoming, comment, defaultStore, accountTo)
        {
        }

        /// <summary>
        /// Fixed by the subclass, so the kind cannot be changed from outside.
        /// </summary>
        public override DocumentType DocumentType
        {
            get { return DocumentType.OUTGOING_INVOICE; }
        }

        /// <summary>Счёт расчётов с контрагентом, на который относится выручка</summary>
        public Account RevenueDebitAccount { get; set; }
    }
}
