/*
 * Holds a product group's fields for print templates as plain auto-properties. Each property
 * carries a Russian display label in its Description attribute. Reference-typed members such as
 * Category, AccountingCategory and TaxCategory stay null until the caller sets them.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Группа продуктов для печати
    /// </summary>
    [Description("Группа продуктов")]
    public class ModelProductGroup
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Артикул")]
        public string Num { get; set; }

        [Description("Категория")]
        public ModelProductCategory Category { get; set; }

        [Description("Бухгалтерская категория")]
        public ModelAccountingCategory AccountingCategory { get; set; }

        [Description("Вид алкогольной продукции")]
        public ModelAlcoholClass AlcoholClass { get; set; }

        [Description("Код")]
        public string Code { get; set; }

        [Description("Налоговая категория")]
        public ModelTaxCategory TaxCategory { get; set; }

        /// <summary>
        /// The label marks this value as a percentage. Nothing here scales or checks the value.
        /// </summary>
        [Description("Наценка, %")]
        public decimal PriceMarkupPercent { get; set; }

        /// <summary>
        /// Its label reads "fixed price".
        /// </summary>
        [Description("Фиксированная цена")]
        public bool IsFixedSize { get; set; }

        /// <summary>
        /// The minimum and maximum store balance levels are two independent decimals, and nothing
        /// here keeps the minimum at or below the maximum.
        /// </summary>
        [Description("Минимальный остаток")]
        public decimal DefaultMinimumStoreBalanceLevel { get; set; }

        [Description("Максимальный остаток")]
        public decimal DefaultMaximumStoreBalanceLevel { get; set; }
    }
}
