/*
 * Common line shape for warehouse acts; production, transformation and write-off lines derive from
 * it. Transformation headers also use it for the source product. Quantities are decimals
 * defaulting to 0, and nested models default to null.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents
{
    /// <summary>
    /// Строка документа склада для печати: продукт, количество и себестоимость
    /// </summary>
    [Description("Строка документа")]
    public class BaseModelDocumentItem
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        [Description("Штрихкод")]
        public ModelBarcodeContainer Barcode { get; set; }

        [Description("Фасовка")]
        public ModelContainer Container { get; set; }

        [Description("Единица измерения")]
        public ModelMeasureUnit MainUnit { get; set; }

        /// <summary>
        /// Amount and ContainerCount are stored separately; nothing here derives one from the other
        /// or from Container.Count.
        /// </summary>
        [Description("Количество")]
        public decimal Amount { get; set; }

        [Description("Количество фасовок")]
        public decimal ContainerCount { get; set; }

        /// <summary>
        /// Costs use ModelEvaluableDecimalValue, so besides the number they carry the IsEvaluable
        /// flag; the reference itself may also be null.
        /// </summary>
        [Description("Себестоимость единицы")]
        public ModelEvaluableDecimalValue CostPrice { get; set; }

        [Description("Себестоимость")]
        public ModelEvaluableDecimalValue CostPriceSum { get; set; }

        [Description("Цена фасовки")]
        public decimal SumContainer { get; set; }
    }
}
