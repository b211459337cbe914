/*
 * Links a supplier's product and the supplier user to the price and packaging under which it is
 * supplied. All references stay null until set.
 */
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature
{
    /// <summary>
    /// Цена продукта у поставщика для печати
    /// </summary>
    [Description("Поставщик")]
    public class ModelNomenclatureItemSupplierInfo
    {
        [Description("Продукт поставщика")]
        public ModelProduct Product { get; set; }

        [Description("Поставщик")]
        public ModelUser Supplier { get; set; }

        [Description("Цена")]
        public decimal Price { get; set; }

        [Description("Фасовка")]
        public ModelContainer Container { get; set; }
    }
}
