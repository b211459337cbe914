/*
 * Holds the header of a technological chart for printing: the product, its size, department,
 * output and amount, plus free-text notes on cooking, appearance, sensory qualities and output.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart
{
    /// <summary>
    /// Технологическая карта для печати (шапка)
    /// </summary>
    [Description("Технологическая карта")]
    public class ModelAssemblyChartInfo
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        /// <summary>
        /// The size name and the combined product-with-size name are separate strings, and neither
        /// is derived here from Product.
        /// </summary>
        [Description("Размер")]
        public string ProductSizeName { get; set; }

        [Description("Продукт с размером")]
        public string ProductNameWithSize { get; set; }

        [Description("Подразделение")]
        public ModelDepartment Department { get; set; }

        [Description("Выход")]
        public decimal FullOut { get; set; }

        [Description("Количество")]
        public decimal AssembledAmount { get; set; }

        [Description("Технология приготовления")]
        public string TechnologyDescription { get; set; }

        [Description("Внешний вид")]
        public string Appearance { get; set; }

        [Description("Органолептические показатели")]
        public string Organoleptic { get; set; }

        [Description("Комментарий к выходу")]
        public string OutputComment { get; set; }

        /// <summary>
        /// Allergen groups come as one string, so any joining of several groups happens before this
        /// is set.
        /// </summary>
        [Description("Группы аллергенов")]
        public string AlleregenGroups { get; set; }
    }
}
