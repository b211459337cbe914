using System;
using System.Linq;
using System.Runtime.Serialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Вид системного события сервера. Значения - статические экземпляры; при чтении с сервера подставляется тот же
    /// экземпляр.
    /// </summary>
    [DataClass("SystemEventType")]
    public sealed class SystemEventType : IObjectReference
    {
        public static readonly SystemEventType SERVER_STARTED = new SystemEventType("SERVER_STARTED", "Запуск сервера");

        public static readonly SystemEventType SETTINGS_CHANGED = new SystemEventType("SETTINGS_CHANGED", "Изменение настроек");

        public static readonly SystemEventType DB_MAINTENANCE = new SystemEventType("DB_MAINTENANCE", "Обслуживание базы данных");

        public static readonly SystemEventType FRANCHISE = new SystemEventType("FRANCHISE", "Франшиза");

        public static readonly SystemEventType BACKUP = new SystemEventType("BACKUP", "Резервное копирование");

        public static readonly SystemEventType[] VALUES = { SERVER_STARTED, SETTINGS_CHANGED, DB_MAINTENANCE, FRANCHISE, BACKUP };

        private readonly string name;

        [NonSerialized]
        private readonly string localName;

        private SystemEventType(string name, string localName)
        {
            this.name = name;
            this.localName = localName;
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>Название на языке пользователя</summary>
        public string GetLocalName()
        {
            return localName;
        }

        public object GetRealObject(StreamingContext context)
        {
            return VALUES.First(v => v.name == name);
        }

        public override string ToString()
        {
            return localName;
        }
    }
}
