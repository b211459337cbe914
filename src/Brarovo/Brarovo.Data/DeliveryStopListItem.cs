/*
 * Stop-list entry linking a delivery terminal and a product with a remaining balance. Terminal and
 * product are fixed by the constructor, and only the balance has a setter, so a stock update
 * changes this object instead of replacing it.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Продукт в стоп-листе терминала доставки (остаток)
    /// </summary>
    [DataClass("DeliveryStopListItem")]
    public class DeliveryStopListItem : CachedEntity
    {
        private DeliveryTerminal terminal;

        private Product product;

        /// <summary>
        /// Decimal with no range check, so zero or negative values are stored as given.
        /// </summary>
        private decimal balance;

        protected DeliveryStopListItem()
        {
        }

        public DeliveryStopListItem(Guid id, DeliveryTerminal terminal, Product product, decimal balance)
            : base(id)
        {
            this.terminal = terminal;
            this.product = product;
            this.balance = balance;
        }

        /// <summary>Терминал</summary>
        public DeliveryTerminal Terminal
        {
            get { return terminal; }
        }

        /// <summary>Продукт</summary>
        public Product Product
        {
            get { return product; }
        }

        /// <summary>Остаток</summary>
        public decimal Balance
        {
            get { return balance; }
            set { balance = value; }
        }
    }
}
