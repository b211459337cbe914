/*
 * A draft of an order that carries the full AbstractDeliveryOrder state plus a required link to
 * the DeliveryOrder it belongs to. Because a draft is itself an AbstractDeliveryOrder, discounts,
 * guests and combos can point to it as their owner. Each constructor matches one base form and
 * adds the link.
 */
using System;
using Brarovo.Framework.Data; 
using JetBrains.Annotations; 

namespace Brarovo.Data { 
    [DataClass("DeliveryOrderDraft")] 
    public class DeliveryOrderDraft : AbstractDeliveryOrder { 
        [NotNull] 
        private DeliveryOrder deliveryOrder; 

        /// <summary>
        /// Sets nothing, so deliveryOrder stays null until it is assigned.
        /// </summary>
        protected DeliveryOrderDraft()  
        { 
        } 
        
        /// <summary>
        /// This follows the full base constructor and stores the linked order without the setter's
        /// null check.
        /// </summary>
        public DeliveryOrderDraft(Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber, decimal orderSum,  
            DeliveryAddress address, DateTime deliveryDate, DeliveryProblem problem, string deliveryNumber, 
            OrderType orderType, DateTime createdTime, bool splitBetweenPersons, DeliveryOrder deliveryOrder) 
            : base(id, customer, deliveryStatus, phoneNumber, orderSum, address, deliveryDate, problem, deliveryNumber, orderType, createdTime, splitBetweenPersons) { 
            this.deliveryOrder = deliveryOrder; 
        } 
        
        /// <summary>
        /// This follows the short base constructor, so address and deliveryNumber stay null.
        /// </summary>
        public DeliveryOrderDraft(Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber, decimal orderSum, DateTime deliveryDate, DeliveryProblem problem, OrderType orderType, DateTime createdTime, DeliveryOrder deliveryOrder)  
            : base(id, customer, deliveryStatus, phoneNumber, orderSum, deliveryDate, problem, orderType, createdTime) { 
            this.deliveryOrder = deliveryOrder; 
        } 

        [NotNull]
        public DeliveryOrder DeliveryOrder {
            get {
                return deliveryOrder;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                deliveryOrder = value;
            }
        }
    } 
} 
