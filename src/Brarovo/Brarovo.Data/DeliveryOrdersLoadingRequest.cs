/*
 * Request naming the day whose delivery orders are wanted; the date can be set by the constructor
 * or by the setter.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Запрос заказов на доставку за день
    /// </summary>
    [DataClass("DeliveryOrdersLoadingRequest")]
    public class DeliveryOrdersLoadingRequest
    {
        /// <summary>
        /// Stored as a full DateTime; nothing here strips the time part or sets its kind.
        /// </summary>
        private DateTime date;

        protected DeliveryOrdersLoadingRequest()
        {
        }

        public DeliveryOrdersLoadingRequest(DateTime date)
        {
            this.date = date;
        }

        /// <summary>День доставки</summary>
        public DateTime Date
        {
            get { return date; }
            set { date = value; }
        }
    }
}
