using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Категория продуктов для печати
    /// </summary>
    [Description("Категория продуктов")]
    public class ModelProductCategory
    {
        [Description("Название")]
        public string Name { get; set; }
    }
}
