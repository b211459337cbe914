using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Расходный документ (продажа со склада): накладная со счётом, на который относится расход
    /// </summary>
    [DataClass("AbstractOutgoingDocument")]
    public abstract class AbstractOutgoingDocument : AbstractInvoiceDocument
    {
        private Account accountTo;

        protected AbstractOutgoingDocument()
        {
        }

        protected AbstractOutgoingDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store defaultStore, Account accountTo)
            : base(id, documentNumber, dateIncoming, comment, defaultStore)
        {
            this.accountTo = accountTo;
        }

        /// <summary>Счёт расхода</summary>
        public Account AccountTo
        {
            get { return accountTo; }
        }

        public override Account DocAccount
        {
            get { return accountTo; }
        }

        /// <summary>Контрагент документа (покупатель, а для возврата - поставщик)</summary>
        public User Supplier { get; set; }

        /// <summary>Счёт выручки</summary>
        public Account RevenueAccount { get; set; }
    }
}
