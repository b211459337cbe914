using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.Common.Controls
{
    /// <summary>
    /// Интервал расписания <see cref="PeriodsScheduleCtrl"/>: с StartTime до EndTime (до 24:00) в выбранные дни недели
    /// </summary>
    public class PeriodsScheduleRecord
    {
        private readonly HashSet<DayOfWeek> days;

        public PeriodsScheduleRecord(TimeSpan startTime, TimeSpan endTime, IEnumerable<DayOfWeek> selectedDays)
        {
            StartTime = startTime;
            EndTime = endTime;
            days = new HashSet<DayOfWeek>(selectedDays);
        }

        /// <summary>Начало</summary>
        public TimeSpan StartTime { get; set; }

        /// <summary>Конец; конец суток - 24:00 (один день)</summary>
        public TimeSpan EndTime { get; set; }

        /// <summary>Конец, как его хранит сервер: конец суток - 0:00</summary>
        public TimeSpan LegacyEndTime
        {
            get { return EndTime == TimeSpan.FromDays(1) ? TimeSpan.Zero : EndTime; }
        }

        /// <summary>Выбранные дни недели (с понедельника)</summary>
        public IEnumerable<DayOfWeek> SelectedDays
        {
            get { return PeriodsScheduleCtrl.WeekOrder.Where(days.Contains).ToList(); }
        }

        public bool IsSelected(DayOfWeek day)
        {
            return days.Contains(day);
        }

        public void Select(DayOfWeek day, bool selected)
        {
            if (selected)
            {
                days.Add(day);
            }
            else
            {
                days.Remove(day);
            }
        }
    }
}
