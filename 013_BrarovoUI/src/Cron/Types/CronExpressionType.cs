namespace Brarovo.UI.Cron
{
    /// <summary>
    ///     Cron expression type
    /// </summary>
    public enum CronExpressionType
    {
        /// <summary>
        ///     Undefined type
        /// </summary>
        Unknown = 0,

        /// <summary>
        ///     "На указанный день месяца в указанное время"
        /// </summary>
        Monthly,

        /// <summary>
        ///     "На указанный день недели в указанное время"
        /// </summary>
        Weekly,

        /// <summary>
        ///     "На конкретное время один раз в день"
        /// </summary>
        DailySingleTime,

        /// <summary>
        ///     "На конкретное время с повторением каждые N часов (и минут)"
        /// </summary>
        DailyStartTimeAndInc,

        /// <summary>
        ///     "Выбор N значений времени для повторения каждый день"
        /// </summary>
        DailyTimeList
    }
}
