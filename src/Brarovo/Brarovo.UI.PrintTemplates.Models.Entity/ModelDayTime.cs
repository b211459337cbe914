using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Время суток для печати
    /// </summary>
    [Description("Время")]
    public class ModelDayTime
    {
        [Description("Минут от полуночи")]
        public int Minutes { get; set; }
    }
}
