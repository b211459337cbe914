using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Вид поставщика для печати
    /// </summary>
    [Description("Вид поставщика")]
    public class ModelSupplierType
    {
        [Description("Вид")]
        public string Value { get; set; }
    }
}
