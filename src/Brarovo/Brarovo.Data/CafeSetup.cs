using System;
using System.Collections.Generic;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Настройки предприятия на сервере (одна на сервер): длина учётного периода и значения настроек сервера
    /// по их именам (<see cref="SettingsItem.Name"/>)
    /// </summary>
    [DataClass("CafeSetup")]
    public class CafeSetup : CachedEntity
    {
        private int? periodLengthDays;

        private Dictionary<string, object> settings = new Dictionary<string, object>();

        protected CafeSetup()
        {
        }

        public CafeSetup(Guid id, int? periodLengthDays)
            : base(id)
        {
            this.periodLengthDays = periodLengthDays;
        }

        /// <summary>Настройки предприятия из кэша сущностей сервера</summary>
        public static CafeSetup INSTANCE
        {
            get { return EntityManager.INSTANCE.GetSingleton<CafeSetup>(); }
        }

        /// <summary>Длина учётного периода, дней</summary>
        public int? PeriodLengthDays
        {
            get { return periodLengthDays; }
            set { periodLengthDays = value; }
        }

        /// <summary>Значения настроек сервера по именам</summary>
        public IDictionary<string, object> Settings
        {
            get { return settings; }
        }

        /// <summary>
        /// Копия настроек для изменения (кэшированный экземпляр меняет только событие сервера)
        /// </summary>
        public object CreateCopy()
        {
            return Serializer.DeepClone(this);
        }
    }
}
