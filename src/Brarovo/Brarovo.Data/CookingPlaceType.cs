using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип места приготовления блюд
    /// </summary>
    [DataClass("CookingPlaceType")]
    public class CookingPlaceType : NamedEntity
    {
        private long defaultCookingTimeMillis;

        private long defaultCookingTimePeakMillis;

        protected CookingPlaceType()
        {
        }

        public CookingPlaceType(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Время приготовления по умолчанию, мс</summary>
        public long DefaultCookingTimeMillis
        {
            get { return defaultCookingTimeMillis; }
            set { defaultCookingTimeMillis = value; }
        }

        /// <summary>Время приготовления в часы пик по умолчанию, мс</summary>
        public long DefaultCookingTimePeakMillis
        {
            get { return defaultCookingTimePeakMillis; }
            set { defaultCookingTimePeakMillis = value; }
        }
    }
}
