/*
 * Common line shape for invoices; the outgoing, returned and sales invoice lines derive from it
 * unchanged. Alongside product and quantity, each line has its own store, sums with and without
 * VAT, the VAT rate, cost, balances before and after, and a discount.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents
{
    /// <summary>
    /// Строка накладной для печати: продукт, склад, количество, суммы с НДС и без, себестоимость и остатки
    /// </summary>
    [Description("Строка накладной")]
    public class BaseModelInvoiceItem
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        [Description("Склад")]
        public ModelStore Store { get; set; }

        [Description("Штрихкод")]
        public ModelBarcodeContainer Barcode { get; set; }

        [Description("Фасовка")]
        public ModelContainer Container { get; set; }

        [Description("Единица измерения")]
        public ModelMeasureUnit MainUnit { get; set; }

        /// <summary>
        /// ContainerCount and Amount are independent values; the class computes neither from the
        /// other.
        /// </summary>
        [Description("Количество фасовок")]
        public decimal ContainerCount { get; set; }

        [Description("Количество")]
        public decimal Amount { get; set; }

        [Description("Цена фасовки")]
        public decimal SumContainer { get; set; }

        /// <summary>
        /// SumTotal, SumWithoutNds and NdsSum are plain settable decimals, so this class does not
        /// keep them consistent with each other; whoever fills the line sets each one.
        /// </summary>
        [Description("Сумма")]
        public decimal SumTotal { get; set; }

        [Description("Сумма без НДС")]
        public decimal SumWithoutNds { get; set; }

        /// <summary>
        /// The rate is held in percent points: 20 means 20%, not 0.2.
        /// </summary>
        [Description("Ставка НДС, %")]
        public decimal NdsPercent { get; set; }

        [Description("Сумма НДС")]
        public decimal NdsSum { get; set; }

        /// <summary>
        /// As in the warehouse line, cost values carry an IsEvaluable flag next to the number and
        /// may be null.
        /// </summary>
        [Description("Себестоимость единицы")]
        public ModelEvaluableDecimalValue CostPrice { get; set; }

        [Description("Себестоимость")]
        public ModelEvaluableDecimalValue CostPriceSum { get; set; }

        /// <summary>
        /// The balances before and after are separate fields with no check that they differ by
        /// Amount.
        /// </summary>
        [Description("Остаток до")]
        public decimal AmountBefore { get; set; }

        [Description("Остаток после")]
        public decimal AmountAfter { get; set; }

        [Description("Скидка")]
        public decimal Discount { get; set; }
    }
}
