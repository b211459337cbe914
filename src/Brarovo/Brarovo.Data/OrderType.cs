using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип заказа
    /// </summary>
    [DataClass("OrderType")]
    public class OrderType : CachedEntity
    {
        private LocalizableValue name;

        private OrderServiceType orderServiceType;

        protected OrderType()
        {
        }

        public OrderType(Guid id, string name, OrderServiceType orderServiceType)
            : base(id)
        {
            this.name = new LocalizableValue(name);
            this.orderServiceType = orderServiceType;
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

        /// <summary>Вид обслуживания</summary>
        public OrderServiceType OrderServiceType
        {
            get { return orderServiceType; }
            set { orderServiceType = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
