/*
 * Holds the product card header: the product, whether it is cooked with the main dish, whether an
 * open price may be set, the group name, and nutrition totals per unit.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature
{
    /// <summary>
    /// Карточка продукта для печати (шапка)
    /// </summary>
    [Description("Продукт")]
    public class ModelNomenclatureItemInfo
    {
        [Description("Продукт")]
        public ModelProduct Product { get; set; }

        [Description("Готовится с блюдом")]
        public bool CookWithMainDish { get; set; }

        [Description("Свободная цена")]
        public bool CanSetOpenPrice { get; set; }

        [Description("Группа")]
        public string ProductGroupName { get; set; }

        /// <summary>
        /// The four per-unit totals are stored as given, and the class does not sum them from the
        /// food value rows.
        /// </summary>
        [Description("Жиры на единицу")]
        public decimal FatAmountFull { get; set; }

        [Description("Белки на единицу")]
        public decimal FiberAmountFull { get; set; }

        [Description("Углеводы на единицу")]
        public decimal CarbohydrateAmountFull { get; set; }

        [Description("Энергетическая ценность на единицу")]
        public decimal EnergyAmountFull { get; set; }
    }
}
