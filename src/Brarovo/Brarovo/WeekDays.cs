using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Data;

namespace Brarovo
{
    /// <summary>
    /// День недели в данных сервера. Значения - статические экземпляры; при чтении с сервера подставляется тот же
    /// экземпляр. Лежит в пространстве Brarovo, чтобы в файлах, импортирующих и Brarovo.Data, и
    /// DevExpress.XtraScheduler (там свой WeekDays), имя не было неоднозначным.
    /// </summary>
    [DataClass("WeekDays")]
    public sealed class WeekDays : StaticValue<WeekDays>
    {
        public static readonly WeekDays MONDAY = new WeekDays("MONDAY", DayOfWeek.Monday);

        public static readonly WeekDays TUESDAY = new WeekDays("TUESDAY", DayOfWeek.Tuesday);

        public static readonly WeekDays WEDNESDAY = new WeekDays("WEDNESDAY", DayOfWeek.Wednesday);

        public static readonly WeekDays THURSDAY = new WeekDays("THURSDAY", DayOfWeek.Thursday);

        public static readonly WeekDays FRIDAY = new WeekDays("FRIDAY", DayOfWeek.Friday);

        public static readonly WeekDays SATURDAY = new WeekDays("SATURDAY", DayOfWeek.Saturday);

        public static readonly WeekDays SUNDAY = new WeekDays("SUNDAY", DayOfWeek.Sunday);

        public static readonly IEnumerable<WeekDays> VALUES = new[] { MONDAY, TUESDAY, WEDNESDAY, THURSDAY, FRIDAY, SATURDAY, SUNDAY };

        [NonSerialized]
        private readonly DayOfWeek dayOfWeek;

        private WeekDays(string name, DayOfWeek dayOfWeek)
            : base(name, name)
        {
            this.dayOfWeek = dayOfWeek;
        }

        public string Name
        {
            get { return name; }
        }

        public static WeekDays FromDayOfWeek(DayOfWeek dayOfWeek)
        {
            return VALUES.First(day => day.dayOfWeek == dayOfWeek);
        }

        public DayOfWeek ToDayOfWeek()
        {
            return dayOfWeek;
        }
    }
}
