using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Вид контрагента для печати
    /// </summary>
    [Description("Вид контрагента")]
    public class ModelCounteragentType
    {
        [Description("Вид")]
        public string Name { get; set; }
    }
}
