/*
 * Holds one ОП-21 row exactly as it is passed in, with nothing computed or checked, so CostWhole
 * need not equal AmountInMeasureUnit times Cost. OP21MultiReportFactory prints the fields in
 * constructor order, with CostPrice and CostPriceSummary under the sale price and sale sum
 * columns.
 */
namespace Brarovo.UI.PrintTemplates.Documents.OP21
{
    /// <summary>
    /// Строка ОП-21: продукт, количество, упаковки, себестоимость и цена продажи
    /// </summary>
    public class OP21TemplateItem
    {
        /// <summary>
        /// Used for sale rows, and the write-off constructor calls it with zeros for packages, sale
        /// price and sale sum. Example: arguments 2, 3, 5, 10, 45, 90 mean 2 units in 3 packages, a
        /// unit cost of 5, a cost of 10, a sale price of 45 and a sale sum of 90.
        /// </summary>
        public OP21TemplateItem(string product, string productCode, decimal amountInMeasureUnit, decimal packageAmount, decimal cost, decimal costWhole,
            decimal costPrice, decimal costPriceSummary)
        {
            Product = product;
            ProductCode = productCode;
            AmountInMeasureUnit = amountInMeasureUnit;
            PackageAmount = packageAmount;
            Cost = cost;
            CostWhole = costWhole;
            CostPrice = costPrice;
            CostPriceSummary = costPriceSummary;
        }

        /// <summary>
        /// Строка без упаковок и цены продажи (списание)
        /// </summary>
        public OP21TemplateItem(string product, string productCode, decimal amountInMeasureUnit, decimal cost, decimal costWhole)
            : this(product, productCode, amountInMeasureUnit, 0m, cost, costWhole, 0m, 0m)
        {
        }

        public string Product { get; private set; }

        public string ProductCode { get; private set; }

        /// <summary>Количество в основных единицах</summary>
        public decimal AmountInMeasureUnit { get; private set; }

        /// <summary>Количество упаковок</summary>
        public decimal PackageAmount { get; private set; }

        /// <summary>Себестоимость единицы</summary>
        public decimal Cost { get; private set; }

        /// <summary>Себестоимость</summary>
        public decimal CostWhole { get; private set; }

        /// <summary>Цена продажи</summary>
        public decimal CostPrice { get; private set; }

        /// <summary>Сумма продажи</summary>
        public decimal CostPriceSummary { get; private set; }
    }
}
