/*
 * A client price category: code, name and whether it may be assigned by hand.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Ценовая категория для печати
    /// </summary>
    [Description("Ценовая категория")]
    public class ModelClientPriceCategory
    {
        [Description("Код")]
        public string Code { get; set; }

        [Description("Название")]
        public string Name { get; set; }

        /// <summary>
        /// Defaults to false when it is not set.
        /// </summary>
        [Description("Назначается вручную")]
        public bool AssignableManually { get; set; }
    }
}
