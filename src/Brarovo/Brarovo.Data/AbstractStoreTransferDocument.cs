using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Документ, который списывает продукты с одного склада и приходует на другой (перемещение, приготовление,
    /// разбор, переработка): строки, склад-отправитель и склад-получатель
    /// </summary>
    [DataClass("AbstractStoreTransferDocument")]
    public abstract class AbstractStoreTransferDocument : AbstractDocument
    {
        private List<IncomingDocumentItem> items = new List<IncomingDocumentItem>();

        private Store storeFrom;

        private Store storeTo;

        protected AbstractStoreTransferDocument()
        {
        }

        protected AbstractStoreTransferDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store storeFrom, Store storeTo)
            : base(id, documentNumber, dateIncoming, comment)
        {
            this.storeFrom = storeFrom;
            this.storeTo = storeTo;
        }

        /// <summary>Строки документа</summary>
        public List<IncomingDocumentItem> Items
        {
            get { return items; }
        }

        /// <summary>Склад, с которого списываются продукты</summary>
        public Store StoreFrom
        {
            get { return storeFrom; }
        }

        /// <summary>Склад, на который приходуются продукты</summary>
        public Store StoreTo
        {
            get { return storeTo; }
        }

        public override IEnumerable<IncomingDocumentItem> DocItems
        {
            get { return items; }
        }

        public override Store DocStore
        {
            get { return storeFrom; }
        }

        public override Account DocAccount
        {
            get { return null; }
        }
    }
}
