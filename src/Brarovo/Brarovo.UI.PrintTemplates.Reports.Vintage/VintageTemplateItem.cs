namespace Brarovo.UI.PrintTemplates.Reports.Vintage
{
    /// <summary>
    /// Строка отчёта о продажах: продукт, количество, выручка с НДС и без, себестоимость, прибыль и наценка
    /// </summary>
    public class VintageTemplateItem
    {
        public VintageTemplateItem(string productNum, string productName, string unit, decimal amount, decimal price, decimal total, decimal totalVat,
            decimal totalWithVat, decimal costItem, decimal costTotal, decimal profit, decimal profitage, decimal profitWithVat, decimal profitageWithVat)
        {
            ProductNum = productNum;
            ProductName = productName;
            Unit = unit;
            Amount = amount;
            Price = price;
            Total = total;
            TotalVat = totalVat;
            TotalWithVat = totalWithVat;
            CostItem = costItem;
            CostTotal = costTotal;
            Profit = profit;
            Profitage = profitage;
            ProfitWithVat = profitWithVat;
            ProfitageWithVat = profitageWithVat;
        }

        /// <summary>Артикул</summary>
        public string ProductNum { get; private set; }

        public string ProductName { get; private set; }

        /// <summary>Единица измерения</summary>
        public string Unit { get; private set; }

        public decimal Amount { get; private set; }

        /// <summary>Цена с НДС</summary>
        public decimal Price { get; private set; }

        /// <summary>Выручка без НДС</summary>
        public decimal Total { get; private set; }

        /// <summary>НДС</summary>
        public decimal TotalVat { get; private set; }

        /// <summary>Выручка с НДС</summary>
        public decimal TotalWithVat { get; private set; }

        /// <summary>Себестоимость единицы</summary>
        public decimal CostItem { get; private set; }

        /// <summary>Себестоимость</summary>
        public decimal CostTotal { get; private set; }

        /// <summary>Прибыль (выручка без НДС минус себестоимость)</summary>
        public decimal Profit { get; private set; }

        /// <summary>Наценка: прибыль к себестоимости (доля)</summary>
        public decimal Profitage { get; private set; }

        /// <summary>Прибыль по выручке с НДС</summary>
        public decimal ProfitWithVat { get; private set; }

        /// <summary>Наценка по выручке с НДС (доля)</summary>
        public decimal ProfitageWithVat { get; private set; }
    }
}
