/*
 * Carries a product's origin for printing: a code, a name, and separate three-letter and
 * two-letter codes, each a plain string with no length check.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Происхождение продукта для печати
    /// </summary>
    [Description("Происхождение")]
    public class ModelSourceNature
    {
        [Description("Код")]
        public string Code { get; set; }

        [Description("Название")]
        public string Name { get; set; }

        [Description("Трёхбуквенный код")]
        public string ThreeLettersCode { get; set; }

        [Description("Двухбуквенный код")]
        public string TwoLettersCode { get; set; }
    }
}
