/*
 * Carries a product type for print templates: its type text in Value and, in Accountable, a flag
 * labelled as "tracked in store stock".
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Тип продукта для печати
    /// </summary>
    [Description("Тип продукта")]
    public class ModelProductType
    {
        [Description("Тип")]
        public string Value { get; set; }

        [Description("Учитывается на складе")]
        public bool Accountable { get; set; }
    }
}
