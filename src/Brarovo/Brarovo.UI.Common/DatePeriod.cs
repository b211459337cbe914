namespace Brarovo.UI.Common
{
    /// <summary>
    /// Готовый период для <see cref="PeriodControl"/>
    /// </summary>
    public enum DatePeriod
    {
        /// <summary>Сегодня</summary>
        Today,

        /// <summary>Текущая неделя (с понедельника по воскресенье)</summary>
        CurrentWeek,

        /// <summary>Текущий месяц</summary>
        CurrentMonth,

        /// <summary>Текущий год</summary>
        CurrentYear
    }
}
