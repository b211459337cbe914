/*
 * Describes one modifier of a product for printing, naming it by a plain string in Product rather
 * than by a product model.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature
{
    /// <summary>
    /// Модификатор продукта для печати
    /// </summary>
    [Description("Модификатор")]
    public class ModelNomenclatureItemModifier
    {
        [Description("Модификатор")]
        public string Product { get; set; }

        /// <summary>
        /// Minimum, maximum and default amounts are plain integers. Nothing here keeps MinAmount at
        /// or below MaxAmount or keeps the default between them.
        /// </summary>
        [Description("Минимум")]
        public int MinAmount { get; set; }

        [Description("Максимум")]
        public int MaxAmount { get; set; }

        [Description("По умолчанию")]
        public int DefaultAmount { get; set; }

        [Description("Обязательный")]
        public bool Required { get; set; }

        [Description("Ограничения у дочерних модификаторов")]
        public bool ChildModifiersHaveMinMaxRestrictions { get; set; }

        [Description("Скрывать при количестве по умолчанию")]
        public bool HideIfDefaultAmount { get; set; }
    }
}
