/*
 * A calendar date split into day, month and year integers.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Дата для печати
    /// </summary>
    [Description("Дата")]
    public class ModelDateInfo
    {
        [Description("День")]
        public int Day { get; set; }

        /// <summary>
        /// The values are not validated: an unset date reads as 0/0/0, and Month is not limited to
        /// 1–12.
        /// </summary>
        [Description("Месяц")]
        public int Month { get; set; }

        [Description("Год")]
        public int Year { get; set; }
    }
}
