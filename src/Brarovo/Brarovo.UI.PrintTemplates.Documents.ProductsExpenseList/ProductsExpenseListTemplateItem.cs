/*
 * Holds one row of a product expense list, set only by its constructor. Sum is stored as given,
 * not computed from Amount and Price, and ProductsExpenseListMultiReportFactory prints the fields
 * in constructor order.
 */
namespace Brarovo.UI.PrintTemplates.Documents.ProductsExpenseList
{
    /// <summary>
    /// Строка ведомости расхода продуктов
    /// </summary>
    public class ProductsExpenseListTemplateItem
    {
        public ProductsExpenseListTemplateItem(int num, string code, string name, string unit, decimal amount, decimal price, decimal sum)
        {
            Num = num;
            Code = code;
            Name = name;
            Unit = unit;
            Amount = amount;
            Price = price;
            Sum = sum;
        }

        public int Num { get; private set; }

        public string Code { get; private set; }

        public string Name { get; private set; }

        /// <summary>Единица измерения</summary>
        public string Unit { get; private set; }

        public decimal Amount { get; private set; }

        public decimal Price { get; private set; }

        public decimal Sum { get; private set; }
    }
}
