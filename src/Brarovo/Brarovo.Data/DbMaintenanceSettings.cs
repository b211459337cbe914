using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Расписание обслуживания базы данных на сервере (одно на сервер): в какие дни недели и в котором часу
    /// сервер его выполняет; нет дней - обслуживание по расписанию выключено
    /// </summary>
    [DataClass("DbMaintenanceSettings")]
    public class DbMaintenanceSettings : CachedEntity
    {
        private HashSet<WeekDays> days = new HashSet<WeekDays>();

        private int startHour;

        protected DbMaintenanceSettings()
        {
        }

        public DbMaintenanceSettings(Guid id, HashSet<WeekDays> days, int startHour)
            : base(id)
        {
            this.days = days;
            this.startHour = startHour;
        }

        /// <summary>Дни недели обслуживания</summary>
        public HashSet<WeekDays> Days
        {
            get { return days; }
        }

        /// <summary>Час начала обслуживания (0-23)</summary>
        public int StartHour
        {
            get { return startHour; }
        }
    }
}
