using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Группа продуктов
    /// </summary>
    [DataClass("ProductGroup")]
    public class ProductGroup : NamedEntity
    {
        protected ProductGroup()
        {
        }

        public ProductGroup(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Вышестоящая группа (null - корень номенклатуры)</summary>
        public ProductGroup Parent { get; set; }

        /// <summary>Группа выводится в отчётах отдельной строкой</summary>
        public bool IncludeInReportExt { get; set; }

        /// <summary>Артикул</summary>
        public string Num { get; set; }

        /// <summary>Код</summary>
        public string Code { get; set; }

        /// <summary>Пользовательская категория</summary>
        public ProductCategory Category { get; set; }

        /// <summary>Бухгалтерская категория</summary>
        public AccountingCategory AccountingCategory { get; set; }

        /// <summary>Вид алкогольной продукции</summary>
        public AlcoholClass AlcoholClass { get; set; }

        /// <summary>Налоговая категория</summary>
        public TaxCategory TaxCategory { get; set; }

        /// <summary>Наценка, %</summary>
        public decimal? PriceMarkupPercent { get; set; }

        /// <summary>Фиксированная цена</summary>
        public bool IsFixedPrice { get; set; }

        /// <summary>Минимальный остаток на складе</summary>
        public decimal? DefaultMinimumStoreBalanceLevel { get; set; }

        /// <summary>Максимальный остаток на складе</summary>
        public decimal? DefaultMaximumStoreBalanceLevel { get; set; }
    }
}
