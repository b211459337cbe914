/*
 * Holds the menu report's parameters: the report date, the price category and department, and the
 * selected price schedules as a single string rather than a list.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Reports.MenuReport
{
    /// <summary>
    /// Параметры отчёта «Отчёт по меню» для печати
    /// </summary>
    [Description("Отчёт")]
    public class ModelMenuReportProperties
    {
        [Description("Дата")]
        public DateTime Date { get; set; }

        [Description("Ценовая категория")]
        public ModelClientPriceCategory PriceCategory { get; set; }

        [Description("Подразделение")]
        public ModelDepartment Department { get; set; }

        [Description("Расписания цен")]
        public string Schedules { get; set; }
    }
}
