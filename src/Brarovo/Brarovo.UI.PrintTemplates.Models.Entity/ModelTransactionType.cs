/*
 * Holds a transaction type's full and short names for print templates, both plain strings.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Тип проводки для печати
    /// </summary>
    [Description("Тип проводки")]
    public class ModelTransactionType
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Краткое название")]
        public string ShortName { get; set; }
    }
}
