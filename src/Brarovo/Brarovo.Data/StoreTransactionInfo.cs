using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Проводка документа по складу: продукт, количество и сумма (расход - со знаком минус)
    /// </summary>
    [DataClass("StoreTransactionInfo")]
    public class StoreTransactionInfo
    {
        private Store store;

        private Product product;

        private decimal? amount;

        private decimal? sum;

        private int itemNum;

        protected StoreTransactionInfo()
        {
        }

        /// <param name="store">склад проводки (null - не важен)</param>
        /// <param name="product">продукт</param>
        /// <param name="amount">количество</param>
        /// <param name="sum">сумма по себестоимости</param>
        /// <param name="itemNum">номер строки документа (0 - сводная проводка)</param>
        public StoreTransactionInfo(Store store, Product product, decimal amount, decimal sum, int itemNum)
        {
            this.store = store;
            this.product = product;
            this.amount = amount;
            this.sum = sum;
            this.itemNum = itemNum;
        }

        public Store Store
        {
            get { return store; }
        }

        public Product Product
        {
            get { return product; }
        }

        public decimal? Amount
        {
            get { return amount; }
        }

        public decimal? Sum
        {
            get { return sum; }
        }

        public int ItemNum
        {
            get { return itemNum; }
        }
    }
}
