/*
 * The concrete persisted order, built on AbstractDeliveryOrder with two derived queries. One query
 * tells a call-center update by the absence of a node id. The other totals the discount and
 * increase sums.
 */
using System;
using System.Linq;
using Brarovo.Framework.Data; 

namespace Brarovo.Data { 
    [DataClass("DeliveryOrder")] 
    public class DeliveryOrder : AbstractDeliveryOrder { 

        /// <summary>
        /// Returns true exactly when LastModifyDeliveryNode is null. Any node id, whatever its
        /// value, counts as not from the call center.
        /// </summary>
        public bool LastUpdateWasFromCallCenter()
        {
            return !LastModifyDeliveryNode.HasValue;
        }

        /// <summary>
        /// Sums DiscountOrIncreaseSum over Discounts; with an empty list the sum is 0, and with
        /// entries of 100 and -25 it is 75.
        /// </summary>
        public decimal TotalDiscountOrIncreaseSum() {
            return Discounts.Sum(d => d.DiscountOrIncreaseSum);
        }

        protected DeliveryOrder()  
        { 
        } 
        
        /// <summary>
        /// Passes everything through to the full base constructor.
        /// </summary>
        public DeliveryOrder(Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber, 
            decimal orderSum, DeliveryAddress address, DateTime deliveryDate, DeliveryProblem problem,  
            string deliveryNumber, OrderType orderType, DateTime createdTime, bool splitBetweenPersons)  
            : base(id, customer, deliveryStatus, phoneNumber, orderSum, address, deliveryDate, problem, deliveryNumber,  
            orderType, createdTime, splitBetweenPersons) { 
        } 
        
        /// <summary>
        /// This uses the short base constructor, so address and deliveryNumber stay null.
        /// </summary>
        public DeliveryOrder(Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber,
            decimal orderSum, DateTime deliveryDate, DeliveryProblem problem, OrderType orderType,
            DateTime createdTime)
            : base(id, customer, deliveryStatus, phoneNumber, orderSum, deliveryDate, problem, orderType,  
            createdTime) { 
        } 
    } 
} 
