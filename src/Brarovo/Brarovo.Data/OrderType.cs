/*
 * Order type: a named entity tied to one OrderServiceType (hall, courier delivery or pickup) that
 * tells how orders of this type are served.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип заказа
    /// </summary>
    [DataClass("OrderType")]
    public class OrderType : NamedEntity
    {
        /// <summary>
        /// Defaults to COMMON, value 0, when the parameterless constructor is used.
        /// </summary>
        private OrderServiceType orderServiceType;

        protected OrderType()
        {
        }

        public OrderType(Guid id, string name, OrderServiceType orderServiceType)
            : base(id, name)
        {
            this.orderServiceType = orderServiceType;
        }

        /// <summary>Вид обслуживания</summary>
        public OrderServiceType OrderServiceType
        {
            get { return orderServiceType; }
            set { orderServiceType = value; }
        }
    }
}
