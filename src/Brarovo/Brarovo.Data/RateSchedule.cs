/*
 * Schedule of time-based payment rates, kept here as a cached server entity that carries only its
 * id.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Расписание тарифов повременной оплаты
    /// </summary>
    [DataClass("RateSchedule")]
    public class RateSchedule : CachedEntity
    {
        protected RateSchedule()
        {
        }

        public RateSchedule(Guid id)
            : base(id)
        {
        }
    }
}
