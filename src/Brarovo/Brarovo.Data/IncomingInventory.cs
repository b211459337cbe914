/*
 * Inventory document holding its lines, its store and the shortage and surplus accounts. It
 * overrides the AbstractDocument members so it can be handled as a generic document: type
 * INCOMING_INVENTORY, lines as IncomingDocumentItem and DocStore as the store. BugFixInventory
 * merges lines that repeat a product.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Инвентаризация склада: строки - фактический остаток продуктов и учётный остаток на дату документа;
    /// излишки относятся на счёт излишков, недостачи - на счёт недостач
    /// </summary>
    [DataClass("IncomingInventory")]
    public class IncomingInventory : AbstractDocument
    {
        /// <summary>
        /// The initializer runs for both constructors, so Items is never null. Items returns this
        /// live list, and BugFixInventory replaces it with a new list object.
        /// </summary>
        private List<IncomingInventoryItem> items = new List<IncomingInventoryItem>();

        private Store store;

        private Account accountShortage;

        private Account accountSurplus;

        protected IncomingInventory()
        {
        }

        public IncomingInventory(Guid id, string documentNumber, DateTime dateIncoming, string comment, Store store, Account accountShortage, Account accountSurplus)
            : base(id, documentNumber, dateIncoming, comment)
        {
            this.store = store;
            this.accountShortage = accountShortage;
            this.accountSurplus = accountSurplus;
        }

        /// <summary>Строки инвентаризации</summary>
        public List<IncomingInventoryItem> Items
        {
            get { return items; }
        }

        /// <summary>Склад</summary>
        public Store Store
        {
            get { return store; }
        }

        /// <summary>Счёт недостач</summary>
        public Account AccountShortage
        {
            get { return accountShortage; }
        }

        /// <summary>Счёт излишков</summary>
        public Account AccountSurplus
        {
            get { return accountSurplus; }
        }

        public override DocumentType DocumentType
        {
            get { return DocumentType.INCOMING_INVENTORY; }
        }

        public override IEnumerable<IncomingDocumentItem> DocItems
        {
            // Every element is an IncomingInventoryItem, so the cast cannot fail.
            get { return items.Cast<IncomingDocumentItem>(); }
        }

        public override Store DocStore
        {
            get { return store; }
        }

        public override Account DocAccount
        {
            // No single account is given; the shortage and surplus accounts are exposed
            // separately.
            get { return null; }
        }

        /// <summary>
        /// Исправляет документы, сохранённые со строками-повторами: строки одного продукта сливаются
        /// в первую из них (фактические остатки складываются, учётный остаток у них общий)
        /// </summary>
        public void BugFixInventory()
        {
            var merged = new List<IncomingInventoryItem>();
            foreach (var item in items)
            {
                // Static Equals also treats two null products as equal, so such lines merge too.
                var first = merged.FirstOrDefault(m => Equals(m.Product, item.Product));
                if (first == null)
                {
                    merged.Add(item);
                }
                else
                {
                    // Only Id, Product, AmountBefore (taken from the first line) and the summed
                    // Amount carry over. For example, lines A:3, B:2, A:4 become A:7, B:2, kept in
                    // order of first appearance.
                    merged[merged.IndexOf(first)] = new IncomingInventoryItem(first.Id, first.Product, first.Amount + item.Amount, first.AmountBefore);
                }
            }
            // Replaces the list reference, so earlier references to Items still point to the old
            // list.
            items = merged;
        }
    }
}
