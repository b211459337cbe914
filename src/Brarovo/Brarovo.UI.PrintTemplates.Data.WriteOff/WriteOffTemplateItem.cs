/*
 * Holds one row of a write-off act as read-only values set once by the constructor: row number,
 * product code and name, unit, quantity, unit cost and total cost.
 */
namespace Brarovo.UI.PrintTemplates.Data.WriteOff
{
    /// <summary>
    /// Строка акта о списании: товар, количество, себестоимость единицы и всего
    /// </summary>
    public class WriteOffTemplateItem
    {
        /// <summary>
        /// All values are stored as given; CostWhole is not worked out from Amount and UnitCost
        /// here.
        /// </summary>
        public WriteOffTemplateItem(int num, string code, string name, string unit, decimal amount, decimal unitCost, decimal costWhole)
        {
            Num = num;
            Code = code;
            Name = name;
            Unit = unit;
            Amount = amount;
            UnitCost = unitCost;
            CostWhole = costWhole;
        }

        /// <summary>
        /// Row number within the act.
        /// </summary>
        public int Num { get; private set; }

        public string Code { get; private set; }

        public string Name { get; private set; }

        /// <summary>Единица измерения</summary>
        public string Unit { get; private set; }

        /// <summary>
        /// Quantity written off, measured in Unit.
        /// </summary>
        public decimal Amount { get; private set; }

        /// <summary>Себестоимость единицы</summary>
        public decimal UnitCost { get; private set; }

        /// <summary>Себестоимость всего</summary>
        public decimal CostWhole { get; private set; }
    }
}
