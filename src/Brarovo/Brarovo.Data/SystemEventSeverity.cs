using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Важность системного события. Значения - статические экземпляры; при чтении с сервера подставляется тот же
    /// экземпляр, поэтому важности сравниваются через ==.
    /// </summary>
    [DataClass("SystemEventSeverity")]
    public sealed class SystemEventSeverity : StaticValue<SystemEventSeverity>
    {
        public static readonly SystemEventSeverity INFO = new SystemEventSeverity("INFO", "Информация");

        public static readonly SystemEventSeverity WARNING = new SystemEventSeverity("WARNING", "Предупреждение");

        public static readonly SystemEventSeverity ERROR = new SystemEventSeverity("ERROR", "Ошибка");

        public static readonly SystemEventSeverity[] VALUES = { INFO, WARNING, ERROR };

        private SystemEventSeverity(string name, string localName)
            : base(name, localName)
        {
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>Название на языке пользователя</summary>
        public string GetLocalName()
        {
            return ToString();
        }
    }
}
