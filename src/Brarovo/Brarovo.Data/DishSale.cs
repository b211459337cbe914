/*
 * Carries the sale of one product within one document, with quantity, amounts with and without
 * VAT, and cost. The document and product are fixed at construction and have getters only, while
 * the four nullable amounts can be changed later. No relation between the amounts is enforced; for
 * example, Sum is not recomputed when Amount changes.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Продажа продукта по документу: количество, суммы и себестоимость
    /// </summary>
    [DataClass("DishSale")]
    public class DishSale
    {
        /// <summary>
        /// Nullable, so a sale can exist without a document id.
        /// </summary>
        private Guid? documentId;

        private Product product;

        private decimal? amount;

        private decimal? sum;

        private decimal? sumWithoutNds;

        private decimal? cost;

        protected DishSale()
        {
        }

        /// <summary>
        /// Stores every value exactly as given, nulls included, with no validation.
        /// </summary>
        public DishSale(Guid? documentId, Product product, decimal? amount, decimal? sum, decimal? sumWithoutNds, decimal? cost)
        {
            this.documentId = documentId;
            this.product = product;
            this.amount = amount;
            this.sum = sum;
            this.sumWithoutNds = sumWithoutNds;
            this.cost = cost;
        }

        /// <summary>Документ продажи</summary>
        public Guid? DocumentId
        {
            get { return documentId; }
        }

        public Product Product
        {
            get { return product; }
        }

        /// <summary>Количество</summary>
        public decimal? Amount
        {
            get { return amount; }
            // Each amount setter accepts null, so a missing value stays distinct from zero.
            set { amount = value; }
        }

        /// <summary>Сумма с НДС</summary>
        public decimal? Sum
        {
            get { return sum; }
            set { sum = value; }
        }

        /// <summary>Сумма без НДС</summary>
        public decimal? SumWithoutNds
        {
            get { return sumWithoutNds; }
            set { sumWithoutNds = value; }
        }

        /// <summary>Себестоимость</summary>
        public decimal? Cost
        {
            get { return cost; }
            set { cost = value; }
        }
    }
}
