/*
 * An accounting category with name and code, plus a flag marking system categories.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Бухгалтерская категория для печати
    /// </summary>
    [Description("Бухгалтерская категория")]
    public class ModelAccountingCategory
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Код")]
        public string Code { get; set; }

        /// <summary>
        /// A bool that defaults to false, so an unset category reads as non-system.
        /// </summary>
        [Description("Системная")]
        public bool System { get; set; }
    }
}
