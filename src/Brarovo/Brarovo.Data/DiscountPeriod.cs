/*
 * Holds a discount schedule: a localizable name plus a list of schedule items that callers fill
 * and edit through Periods, since the class never copies or replaces that list.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Период действия скидки: интервалы времени по дням недели
    /// </summary>
    [DataClass("DiscountPeriod")]
    public class DiscountPeriod : CachedEntity
    {
        private LocalizableValue name;

        private List<PeriodScheduleItem> periods = new List<PeriodScheduleItem>();

        protected DiscountPeriod()
        {
        }

        public DiscountPeriod(Guid id, LocalizableValue name)
            : base(id)
        {
            this.name = name;
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            // Yields null when no name was ever set, as after the protected constructor; the
            // setter always swaps in a new LocalizableValue built from the string rather than
            // changing the existing one.
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
        }

        /// <summary>Интервалы расписания</summary>
        public IList<PeriodScheduleItem> Periods
        {
            // Returns the live list, never null because the field is initialised inline, so adding
            // or removing items here changes this period directly.
            get { return periods; }
        }

        public override string ToString()
        {
            // Can return null when the period has no name.
            return NameLocal;
        }
    }
}
