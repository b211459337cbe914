/*
 * Describes one ingredient row of a technological chart for printing. It holds the product, its
 * depth in the ingredient tree, packaging, and gross, net and output amounts labelled in kilograms
 * and per portion in grams. It also carries processing losses, allergens and cost.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart
{
    /// <summary>
    /// Ингредиент технологической карты для печати
    /// </summary>
    [Description("Ингредиент")]
    public class ModelAssemblyChartItem
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        /// <summary>
        /// TreeLevel is a reference, so it stays null until set. Its Indent gives two dots per
        /// level, so level 3 yields six dots.
        /// </summary>
        [Description("Уровень")]
        public ModelTreeLevel TreeLevel { get; set; }

        [Description("Фасовка")]
        public ModelContainer Package { get; set; }

        [Description("Количество фасовок")]
        public decimal PackageCount { get; set; }

        /// <summary>
        /// AmountIn has no unit in its label, unlike the kilogram fields that follow.
        /// </summary>
        [Description("Брутто")]
        public decimal AmountIn { get; set; }

        [Description("Брутто, кг")]
        public decimal AmountInMU { get; set; }

        [Description("Нетто, кг")]
        public decimal AmountMiddleMU { get; set; }

        [Description("Выход, кг")]
        public decimal AmountOutMU { get; set; }

        [Description("Брутто на порцию, г")]
        public decimal AmountInGrammOnePortion { get; set; }

        [Description("Нетто на порцию, г")]
        public decimal AmountMiddleGrammOnePortion { get; set; }

        [Description("Выход на порцию, г")]
        public decimal AmountOutGrammOnePortion { get; set; }

        /// <summary>
        /// Both losses are labelled in percent and stored as given, not applied to the amounts
        /// here.
        /// </summary>
        [Description("Потери при холодной обработке, %")]
        public decimal ColdLossPercent { get; set; }

        [Description("Потери при горячей обработке, %")]
        public decimal HotLossPercent { get; set; }

        [Description("Группы аллергенов")]
        public string AllergenGroups { get; set; }

        [Description("Себестоимость единицы")]
        public decimal CostPricePerUnit { get; set; }

        [Description("Себестоимость")]
        public decimal CostPrice { get; set; }

        [Description("Себестоимость килограмма")]
        public decimal CostPricePerMassUnit { get; set; }
    }
}
