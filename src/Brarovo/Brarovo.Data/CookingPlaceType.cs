using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип места приготовления блюд
    /// </summary>
    [DataClass("CookingPlaceType")]
    public class CookingPlaceType : CachedEntity
    {
        private LocalizableValue name;

        private long defaultCookingTimeMillis;

        private long defaultCookingTimePeakMillis;

        protected CookingPlaceType()
        {
        }

        public CookingPlaceType(Guid id, string name)
            : base(id)
        {
            this.name = new LocalizableValue(name);
        }

        /// <summary>Название</summary>
        public LocalizableValue Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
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

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
