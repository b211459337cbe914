using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Тип счёта для печати
    /// </summary>
    [Description("Тип счёта")]
    public class ModelAccountType
    {
        [Description("Тип")]
        public string Value { get; set; }
    }
}
