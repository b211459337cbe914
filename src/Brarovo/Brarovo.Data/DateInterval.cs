using System;

namespace Brarovo.Data
{
    /// <summary>
    /// Период дат; любая граница может быть не задана
    /// </summary>
    public class DateInterval
    {
        public DateInterval(DateTime? from, DateTime? to)
        {
            From = from;
            To = to;
        }

        public DateTime? From { get; set; }

        public DateTime? To { get; set; }
    }
}
