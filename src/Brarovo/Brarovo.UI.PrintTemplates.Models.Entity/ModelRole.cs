/*
 * Holds an employee role's pay and attendance settings for print templates as settable properties
 * with Russian display labels in Description attributes.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Роль сотрудника для печати
    /// </summary>
    [Description("Роль")]
    public class ModelRole
    {
        [Description("Аванс")]
        public decimal Advance { get; set; }

        /// <summary>
        /// Labelled as the start of overtime. Its type is another print model, so it stays null
        /// until set.
        /// </summary>
        [Description("Начало переработки")]
        public ModelDayTime AttendanceOvertime { get; set; }

        [Description("Может работать по чужой карте")]
        public bool CanWorkBySubstitutedCard { get; set; }

        [Description("Код")]
        public string Code { get; set; }

        [Description("Комментарий")]
        public string Comment { get; set; }

        [Description("Название")]
        public string Name { get; set; }

        [Description("Оплата за час")]
        public decimal PaymentPerHour { get; set; }

        [Description("Оклад")]
        public decimal SteadySalary { get; set; }
    }
}
