using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Статус заказа на доставку. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому статусы можно сравнивать через ==.
    /// </summary>
    [DataClass("DeliveryStatus")]
    public sealed class DeliveryStatus : StaticValue<DeliveryStatus>
    {
        /// <summary>Новый</summary>
        public static readonly DeliveryStatus NEW = new DeliveryStatus("NEW", "Новый");

        /// <summary>Закрыт</summary>
        public static readonly DeliveryStatus CLOSED = new DeliveryStatus("CLOSED", "Закрыт");

        /// <summary>Отменён</summary>
        public static readonly DeliveryStatus CANCELLED = new DeliveryStatus("CANCELLED", "Отменён");

        public static readonly IEnumerable<DeliveryStatus> VALUES = new[] { NEW, CLOSED, CANCELLED };

        private DeliveryStatus(string name, string localName)
            : base(name, localName)
        {
        }

        public string Name
        {
            get { return name; }
        }
    }
}
