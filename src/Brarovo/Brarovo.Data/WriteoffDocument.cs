/*
 * Models a write-off act in which line items leave one store and are charged to one account, both
 * fixed at construction. The DocItems, DocStore and DocAccount overrides expose these same fields
 * to base-class code under its common names.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Акт списания: строки списываются со склада на счёт
    /// </summary>
    [DataClass("WriteoffDocument")]
    public class WriteoffDocument : AbstractDocument
    {
        /// <summary>
        /// Initialized at declaration, which runs for both constructors, so Items is never null on
        /// a fresh instance. DocItems returns this same list, so lines added through Items appear
        /// there too.
        /// </summary>
        private List<IncomingDocumentItem> items = new List<IncomingDocumentItem>();

        private Store store;

        private Account accountTo;

        protected WriteoffDocument()
        {
        }

        /// <summary>
        /// Store and account have no setters, so they cannot change after this call; DocStoreTo is
        /// the only target that can be set later.
        /// </summary>
        public WriteoffDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store store, Account accountTo)
            : base(id, documentNumber, dateIncoming, comment)
        {
            this.store = store;
            this.accountTo = accountTo;
        }

        /// <summary>Строки акта</summary>
        public List<IncomingDocumentItem> Items
        {
            get { return items; }
        }

        /// <summary>Склад, с которого списывается</summary>
        public Store Store
        {
            get { return store; }
        }

        /// <summary>Счёт списания</summary>
        public Account AccountTo
        {
            get { return accountTo; }
        }

        public override DocumentType DocumentType
        {
            get { return DocumentType.WRITEOFF_DOCUMENT; }
        }

        public override IEnumerable<IncomingDocumentItem> DocItems
        {
            get { return items; }
        }

        public override Store DocStore
        {
            get { return store; }
        }

        public override Account DocAccount
        {
            get { return accountTo; }
        }

        /// <summary>Склад, на который передаётся списанное (null - списание со склада)</summary>
        public Store DocStoreTo { get; set; }
    }
}
