/*
 * An account as seen by print templates: its type, code, name and description.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Счёт для печати
    /// </summary>
    [Description("Счёт")]
    public class ModelAccount
    {
        /// <summary>
        /// The type is a nested model that wraps a single string, not an enum, so it is null until
        /// it is set.
        /// </summary>
        [Description("Тип")]
        public ModelAccountType Type { get; set; }

        [Description("Код")]
        public string Code { get; set; }

        [Description("Название")]
        public string Name { get; set; }

        [Description("Описание")]
        public string Description { get; set; }
    }
}
