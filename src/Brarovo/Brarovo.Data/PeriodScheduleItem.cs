/*
 * Schedule interval: a start and end time of day that applies on a set of weekdays, where an end
 * of 0:00 means the end of the day.
 */
using System;
using System.Collections.Generic;

namespace Brarovo.Data
{
    /// <summary>
    /// Интервал расписания: время начала и конца (конец 0:00 - до конца суток) в данные дни недели
    /// </summary>
    public class PeriodScheduleItem
    {
        private TimeSpan begin;

        private TimeSpan end;

        private HashSet<WeekDays> daysOfWeek;

        private PeriodScheduleItem()
        {
        }

        public PeriodScheduleItem(TimeSpan begin, TimeSpan end, HashSet<WeekDays> daysOfWeek)
        {
            this.begin = begin;
            this.end = end;
            // The set is stored by reference, so later changes the caller makes to it show through
            // DaysOfWeek.
            this.daysOfWeek = daysOfWeek;
        }

        public TimeSpan Begin
        {
            get { return begin; }
        }

        public TimeSpan End
        {
            get { return end; }
        }

        public HashSet<WeekDays> DaysOfWeek
        {
            get { return daysOfWeek; }
        }
    }
}
