/*
 * Time of day kept as a whole number of minutes after midnight, fixed at construction and shown as
 * hours and minutes.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Время суток в минутах от полуночи
    /// </summary>
    [DataClass("DayTime")]
    public class DayTime
    {
        private int minutes;

        protected DayTime()
        {
        }

        public DayTime(int minutes)
        {
            this.minutes = minutes;
        }

        /// <summary>Минут от полуночи</summary>
        public int Minutes
        {
            get { return minutes; }
        }

        public override string ToString()
        {
            // Integer division and remainder split the minutes: 605 gives 10:05.
            return string.Format("{0:00}:{1:00}", minutes / 60, minutes % 60);
        }
    }
}
