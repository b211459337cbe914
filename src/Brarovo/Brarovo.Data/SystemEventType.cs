/*
 * A closed set of five kinds of server system event. Each kind is a static instance that holds a
 * server-side name and a Russian display name. The private constructor stops any other instance
 * from being created, and VALUES lists all five in declaration order.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Вид системного события сервера. Значения - статические экземпляры; при чтении с сервера подставляется тот же
    /// экземпляр.
    /// </summary>
    [DataClass("SystemEventType")]
    public sealed class SystemEventType : StaticValue<SystemEventType>
    {
        public static readonly SystemEventType SERVER_STARTED = new SystemEventType("SERVER_STARTED", "Запуск сервера");

        public static readonly SystemEventType SETTINGS_CHANGED = new SystemEventType("SETTINGS_CHANGED", "Изменение настроек");

        public static readonly SystemEventType DB_MAINTENANCE = new SystemEventType("DB_MAINTENANCE", "Обслуживание базы данных");

        public static readonly SystemEventType FRANCHISE = new SystemEventType("FRANCHISE", "Франшиза");

        public static readonly SystemEventType BACKUP = new SystemEventType("BACKUP", "Резервное копирование");

        /// <summary>
        /// This must come after the five fields, because static initialisers run in textual order;
        /// declared earlier, the array would hold nulls.
        /// </summary>
        public static readonly SystemEventType[] VALUES = { SERVER_STARTED, SETTINGS_CHANGED, DB_MAINTENANCE, FRANCHISE, BACKUP };

        private SystemEventType(string name, string localName)
            : base(name, localName)
        {
        }

        /// <summary>
        /// Returns the base class's name field, which is the server-side identifier such as
        /// "BACKUP".
        /// </summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>Название на языке пользователя</summary>
        public string GetLocalName()
        {
            // Delegates to ToString, so the display text is whatever ToString returns for this
            // value.
            return ToString();
        }
    }
}
