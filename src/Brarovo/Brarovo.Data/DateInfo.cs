/*
 * Day-month-year date with no time part. It is built either from three numbers or from a DateTime,
 * whose time of day is dropped, and its parts cannot change after construction.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Дата без времени (день, месяц, год), как её хранит сервер
    /// </summary>
    [DataClass("DateInfo")]
    public class DateInfo
    {
        private int day;

        private int month;

        private int year;

        protected DateInfo()
        {
        }

        /// <summary>
        /// The three parts are stored without range checks, so a value such as day 31 of month 2 is
        /// kept as given.
        /// </summary>
        public DateInfo(int day, int month, int year)
        {
            this.day = day;
            this.month = month;
            this.year = year;
        }

        public DateInfo(DateTime date)
            : this(date.Day, date.Month, date.Year)
        {
        }

        /// <summary>День месяца</summary>
        public int Day
        {
            get { return day; }
        }

        /// <summary>Месяц (1-12)</summary>
        public int Month
        {
            get { return month; }
        }

        /// <summary>Год</summary>
        public int Year
        {
            get { return year; }
        }

        public override string ToString()
        {
            // Pads to two, two and four digits: day 5, month 3, year 7 gives 05.03.0007.
            return string.Format("{0:00}.{1:00}.{2:0000}", day, month, year);
        }
    }
}
