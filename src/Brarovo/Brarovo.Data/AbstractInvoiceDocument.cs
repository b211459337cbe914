/*
 * Holds an invoice's lines and an optional default store, and presents them through the general
 * document members: DocItems returns the same lines viewed as IncomingDocumentItem, and DocStore
 * returns the default store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Накладная: строки со складом, ценой и суммой; склад по умолчанию
    /// </summary>
    [DataClass("AbstractInvoiceDocument")]
    public abstract class AbstractInvoiceDocument : AbstractDocument
    {
        /// <summary>
        /// Created with the object, so Items is non-null even after the parameterless constructor;
        /// Items hands out this same list, so adding or removing through it changes the document's
        /// lines.
        /// </summary>
        private List<AbstractInvoiceItem> items = new List<AbstractInvoiceItem>();

        private Store defaultStore;

        protected AbstractInvoiceDocument()
        {
        }

        protected AbstractInvoiceDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store defaultStore)
            : base(id, documentNumber, dateIncoming, comment)
        {
            this.defaultStore = defaultStore;
        }

        /// <summary>Строки накладной</summary>
        public List<AbstractInvoiceItem> Items
        {
            get { return items; }
        }

        /// <summary>Склад по умолчанию (null, если склады заданы в строках)</summary>
        public Store DefaultStore
        {
            get { return defaultStore; }
        }

        public override IEnumerable<IncomingDocumentItem> DocItems
        {
            // Cast is lazy, so each enumeration reads the list as it is at that moment.
            get { return items.Cast<IncomingDocumentItem>(); }
        }

        public override Store DocStore
        {
            get { return defaultStore; }
        }
    }
}
