/*
 * Inventory line for templates. Unlike the other document lines it has no shared base class, so it
 * describes the product, packaging and units itself. The counted, book, excess and shortage
 * balances each pair a quantity with a sum through the nested CountSumValue, so templates reach
 * them as, for example, Excess.Count and Excess.Sum.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Inventory
{
    /// <summary>
    /// Строка инвентаризации для печати: фактический и учётный остатки, излишек и недостача
    /// </summary>
    [Description("Строка")]
    public class ModelInventoryItem
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        [Description("Штрихкод")]
        public ModelBarcodeContainer Barcode { get; set; }

        [Description("Фасовка")]
        public ModelContainer Container { get; set; }

        [Description("Количество фасовок")]
        public decimal ContainerCount { get; set; }

        [Description("Единица измерения")]
        public ModelMeasureUnit MainUnit { get; set; }

        [Description("Себестоимость единицы")]
        public ModelEvaluableDecimalValue CostPrice { get; set; }

        [Description("Фактический остаток")]
        public CountSumValue ActualRemain { get; set; }

        [Description("Учётный остаток")]
        public CountSumValue ExpectedRemain { get; set; }

        [Description("Излишек")]
        public CountSumValue Excess { get; set; }

        [Description("Недостача")]
        public CountSumValue Shortage { get; set; }

        /// <summary>
        /// Количество и сумма
        /// </summary>
        [Description("Количество и сумма")]
        public class CountSumValue
        {
            public CountSumValue()
            {
            }

            /// <summary>
            /// Stores count and sum as given, and nothing ties Sum to Count or to CostPrice, so the
            /// caller must compute both. The parameterless constructor leaves both at 0.
            /// </summary>
            public CountSumValue(decimal count, decimal sum)
            {
                Count = count;
                Sum = sum;
            }

            [Description("Количество")]
            public decimal Count { get; set; }

            [Description("Сумма")]
            public decimal Sum { get; set; }
        }
    }
}
