using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка накладной: склад, фасовка, цена и сумма
    /// </summary>
    [DataClass("AbstractInvoiceItem")]
    public abstract class AbstractInvoiceItem : IncomingDocumentItem
    {
        private Store store;

        private Guid? containerId;

        private decimal? price;

        private decimal? sum;

        private decimal? discountSum;

        protected AbstractInvoiceItem()
        {
        }

        protected AbstractInvoiceItem(Guid id, Product product, decimal amount, Store store, Guid? containerId, decimal? price, decimal? sum, decimal? discountSum)
            : base(id, product, amount)
        {
            this.store = store;
            this.containerId = containerId;
            this.price = price;
            this.sum = sum;
            this.discountSum = discountSum;
        }

        /// <summary>Склад строки</summary>
        public Store Store
        {
            get { return store; }
        }

        /// <summary>Фасовка (null - основная единица измерения)</summary>
        public Guid? ContainerId
        {
            get { return containerId; }
        }

        /// <summary>Цена за единицу со скидкой</summary>
        public decimal? Price
        {
            get { return price; }
        }

        /// <summary>Сумма строки со скидкой</summary>
        public decimal? Sum
        {
            get { return sum; }
        }

        /// <summary>Сумма строки без скидки</summary>
        public decimal SumWithoutDiscount
        {
            get { return sum.GetValueOrDefault() + discountSum.GetValueOrDefault(); }
        }

        /// <summary>Цена за единицу без скидки</summary>
        public decimal PriceWithoutDiscount
        {
            get { return Amount != 0 ? SumWithoutDiscount / Amount : price.GetValueOrDefault(); }
        }

        /// <summary>Ставка НДС, %</summary>
        public decimal? NdsPercent { get; set; }

        /// <summary>Скидка на строку</summary>
        public decimal? DiscountSum
        {
            get { return discountSum; }
        }

        /// <summary>Сумма строки без НДС (НДС входит в сумму)</summary>
        public decimal? SumWithoutNds
        {
            get { return sum - Math.Round(sum.GetValueOrDefault() * NdsPercent.GetValueOrDefault() / (100 + NdsPercent.GetValueOrDefault()), 2); }
        }

        /// <summary>Фасовка строки (основная единица измерения, если фасовка не задана)</summary>
        public override Container Container
        {
            get { return Product == null ? null : Product.GetContainerById(containerId.GetValueOrDefault()); }
        }
    }
}
