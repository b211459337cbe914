namespace Brarovo.Data
{
    /// <summary>
    /// Режим автоматической корректировки затрат. У каждого значения два имени: экран настроек системы
    /// называет их Disabled/None/Cron, панель корректировки - Off/Auto/Schedule.
    /// </summary>
    public enum CostCorrectionType
    {
        /// <summary>Корректировки не распределяются</summary>
        Off,

        /// <summary>Корректировки распределяются сразу (без расписания)</summary>
        Auto,

        /// <summary>Корректировки распределяются по расписанию (cron)</summary>
        Schedule,

        Disabled = Off,

        None = Auto,

        Cron = Schedule
    }
}
