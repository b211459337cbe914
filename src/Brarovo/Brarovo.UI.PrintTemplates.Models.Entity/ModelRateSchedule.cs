using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Расписание тарифов для печати (полей для печати у него нет)
    /// </summary>
    [Description("Расписание тарифов")]
    public class ModelRateSchedule
    {
    }
}
