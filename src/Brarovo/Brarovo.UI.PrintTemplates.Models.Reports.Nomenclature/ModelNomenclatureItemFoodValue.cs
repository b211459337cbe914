/*
 * Gives one ingredient's nutrition for the product card: the amount, plus fat, Fiber,
 * carbohydrates and calories for that amount. It also holds the same four values for the output.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature
{
    /// <summary>
    /// Пищевая ценность ингредиента для печати
    /// </summary>
    [Description("Пищевая ценность")]
    public class ModelNomenclatureItemFoodValue
    {
        [Description("Ингредиент")]
        public ModelProduct Product { get; set; }

        [Description("Количество")]
        public decimal Amount { get; set; }

        [Description("Жиры")]
        public decimal Fat { get; set; }

        /// <summary>
        /// Fiber and FiberOut carry the label for proteins. The class neither computes the output
        /// values from the input ones nor checks them.
        /// </summary>
        [Description("Белки")]
        public decimal Fiber { get; set; }

        [Description("Калорийность")]
        public decimal Calories { get; set; }

        [Description("Углеводы")]
        public decimal Carbonhidrates { get; set; }

        [Description("Жиры на выход")]
        public decimal FatOut { get; set; }

        [Description("Белки на выход")]
        public decimal FiberOut { get; set; }

        [Description("Углеводы на выход")]
        public decimal CarbonhidratesOut { get; set; }

        [Description("Калорийность на выход")]
        public decimal CaloriesOut { get; set; }
    }
}
