using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Карта сотрудника для печати
    /// </summary>
    [Description("Карта")]
    public class ModelCard
    {
        [Description("Номер карты")]
        public string Slip { get; set; }
    }
}
