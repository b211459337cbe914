/*
 * Passport details: series, number, issuer and issue date.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Паспортные данные для печати
    /// </summary>
    [Description("Паспорт")]
    public class ModelPassportInfo
    {
        [Description("Серия")]
        public string Series { get; set; }

        [Description("Номер")]
        public string Number { get; set; }

        [Description("Кем выдан")]
        public string Issuer { get; set; }

        /// <summary>
        /// The issue date is a ModelDateInfo with day, month and year integers, not a DateTime, and
        /// may be null.
        /// </summary>
        [Description("Дата выдачи")]
        public ModelDateInfo IssueDate { get; set; }
    }
}
