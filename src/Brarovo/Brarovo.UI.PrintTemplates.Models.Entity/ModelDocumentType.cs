/*
 * A document type with a full and a short display name.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Тип документа для печати
    /// </summary>
    [Description("Тип документа")]
    public class ModelDocumentType
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Краткое название")]
        public string ShortName { get; set; }
    }
}
