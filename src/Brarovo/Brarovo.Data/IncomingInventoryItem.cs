using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка инвентаризации: фактический остаток продукта (Amount) и учётный остаток на дату документа
    /// </summary>
    [DataClass("IncomingInventoryItem")]
    public class IncomingInventoryItem : IncomingDocumentItem
    {
        private decimal amountBefore;

        protected IncomingInventoryItem()
        {
        }

        public IncomingInventoryItem(Guid id, Product product, decimal amount, decimal amountBefore)
            : base(id, product, amount)
        {
            this.amountBefore = amountBefore;
        }

        /// <summary>Учётный остаток продукта на складе на дату инвентаризации</summary>
        public decimal AmountBefore
        {
            get { return amountBefore; }
        }
    }
}
