using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Статус заказа на доставку. Значения - статические экземпляры; при чтении с сервера
    /// подставляется тот же экземпляр, поэтому статусы можно сравнивать через ==.
    /// </summary>
    [DataClass("DeliveryStatus")]
    public sealed class DeliveryStatus : IObjectReference
    {
        /// <summary>Новый</summary>
        public static readonly DeliveryStatus NEW = new DeliveryStatus("NEW", "Новый");

        /// <summary>Закрыт</summary>
        public static readonly DeliveryStatus CLOSED = new DeliveryStatus("CLOSED", "Закрыт");

        /// <summary>Отменён</summary>
        public static readonly DeliveryStatus CANCELLED = new DeliveryStatus("CANCELLED", "Отменён");

        public static readonly IEnumerable<DeliveryStatus> VALUES = new[] { NEW, CLOSED, CANCELLED };

        private readonly string name;

        [NonSerialized]
        private readonly string localName;

        private DeliveryStatus(string name, string localName)
        {
            this.name = name;
            this.localName = localName;
        }

        public string Name
        {
            get { return name; }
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
