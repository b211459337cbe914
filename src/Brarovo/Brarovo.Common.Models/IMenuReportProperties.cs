using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Параметры отчёта по меню
    /// </summary>
    public interface IMenuReportProperties
    {
        /// <summary>Дата отчёта</summary>
        DateTime Date { get; }

        /// <summary>Выбранная ценовая категория (null - базовые цены)</summary>
        ClientPriceCategory UserSelectedPriceCategory { get; }

        /// <summary>Подразделение</summary>
        DepartmentEntity SelectedDepartment { get; }

        /// <summary>Названия расписаний цен</summary>
        string ScheduleNames { get; }
    }
}
