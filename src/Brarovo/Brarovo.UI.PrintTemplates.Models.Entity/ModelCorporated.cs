/*
 * An element of the corporate structure, exposing only a name and a description to templates.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Элемент структуры корпорации для печати
    /// </summary>
    [Description("Элемент корпорации")]
    public class ModelCorporated
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Описание")]
        public string Description { get; set; }
    }
}
