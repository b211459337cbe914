/*
 * A kind of alcoholic product with code, name and description, all strings that are null until
 * set.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Вид алкогольной продукции для печати
    /// </summary>
    [Description("Вид алкогольной продукции")]
    public class ModelAlcoholClass
    {
        [Description("Код")]
        public string Code { get; set; }

        [Description("Название")]
        public string Name { get; set; }

        [Description("Описание")]
        public string Description { get; set; }
    }
}
