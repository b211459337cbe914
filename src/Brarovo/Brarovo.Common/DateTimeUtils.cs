using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Brarovo.Common
{
    /// <summary>
    /// Даты и дни недели на языке пользователя
    /// </summary>
    public static class DateTimeUtils
    {
        /// <summary>
        /// Дни недели с их названиями, начиная с первого дня недели языка пользователя
        /// </summary>
        public static IEnumerable<KeyValuePair<DayOfWeek, string>> GetDaysNames()
        {
            var format = CultureInfo.CurrentUICulture.DateTimeFormat;
            return Enumerable.Range(0, 7)
                .Select(i => (DayOfWeek)(((int)format.FirstDayOfWeek + i) % 7))
                .Select(day => new KeyValuePair<DayOfWeek, string>(day, format.GetDayName(day)))
                .ToList();
        }
    }
}
