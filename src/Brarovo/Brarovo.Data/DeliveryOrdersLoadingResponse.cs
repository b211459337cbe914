/*
 * Read-only wrapper around the delivery orders returned for one day, fixed at construction.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Заказы на доставку за день
    /// </summary>
    [DataClass("DeliveryOrdersLoadingResponse")]
    public class DeliveryOrdersLoadingResponse
    {
        private ICollection<DeliveryOrder> deliveryOrders;

        protected DeliveryOrdersLoadingResponse()
        {
        }

        public DeliveryOrdersLoadingResponse(ICollection<DeliveryOrder> deliveryOrders)
        {
            // Keeps the given collection reference, so null stays null, and the getter hands out
            // that same collection, whose contents callers can change.
            this.deliveryOrders = deliveryOrders;
        }

        /// <summary>Заказы</summary>
        public ICollection<DeliveryOrder> DeliveryOrders
        {
            get { return deliveryOrders; }
        }
    }
}
