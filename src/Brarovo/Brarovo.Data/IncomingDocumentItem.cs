using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка документа склада: продукт и его количество в основных единицах
    /// </summary>
    [DataClass("IncomingDocumentItem")]
    public class IncomingDocumentItem
    {
        private Guid id;

        private Product product;

        private decimal amount;

        protected IncomingDocumentItem()
        {
        }

        public IncomingDocumentItem(Guid id, Product product, decimal amount)
        {
            this.id = id;
            this.product = product;
            this.amount = amount;
        }

        public Guid Id
        {
            get { return id; }
        }

        public Product Product
        {
            get { return product; }
        }

        /// <summary>Количество в основных единицах измерения продукта</summary>
        public decimal Amount
        {
            get { return amount; }
        }
    }
}
