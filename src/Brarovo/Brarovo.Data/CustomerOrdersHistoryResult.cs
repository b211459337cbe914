/*
 * Read-only result pairing a guest's delivery orders with their total sum; both are fixed by the
 * constructor and have no setters.
 */
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// История заказов гостя
    /// </summary>
    [DataClass("CustomerOrdersHistoryResult")]
    public class CustomerOrdersHistoryResult
    {
        private ICollection<DeliveryOrder> deliveryOrders;

        private decimal totalSum;

        protected CustomerOrdersHistoryResult()
        {
        }

        public CustomerOrdersHistoryResult(ICollection<DeliveryOrder> deliveryOrders, decimal totalSum)
        {
            // Stores the caller's collection reference as is, so later changes to that collection
            // show through DeliveryOrders; the orders and the sum are not checked against each
            // other.
            this.deliveryOrders = deliveryOrders;
            this.totalSum = totalSum;
        }

        /// <summary>Заказы гостя, от новых к старым</summary>
        public ICollection<DeliveryOrder> DeliveryOrders
        {
            get { return deliveryOrders; }
        }

        /// <summary>Сумма заказов гостя</summary>
        public decimal TotalSum
        {
            get { return totalSum; }
        }
    }
}
