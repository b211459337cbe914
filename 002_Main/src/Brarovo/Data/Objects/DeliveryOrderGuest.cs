/*
 * Stores one named guest of an order as a cached entity, with a required back-reference to the
 * owning AbstractDeliveryOrder. The name is optional. Setting the order does not add the guest to
 * that order's Guests list.
 */
using System;
using Brarovo.Framework.Data; 
using JetBrains.Annotations; 

namespace Brarovo.Data { 
    [DataClass("DeliveryOrderGuest")] 
    public class DeliveryOrderGuest : CachedEntity { 
        [NotNull] 
        private AbstractDeliveryOrder deliveryOrder; 

        private string name; 

        protected DeliveryOrderGuest()  
        { 
        } 
        
        /// <summary>
        /// Stores both values without the order setter's null check.
        /// </summary>
        public DeliveryOrderGuest(Guid id, AbstractDeliveryOrder deliveryOrder, string name)  
            : base(id) { 
            this.deliveryOrder = deliveryOrder; 
            this.name = name; 
        } 
        
        /// <summary>
        /// The name stays null.
        /// </summary>
        public DeliveryOrderGuest(Guid id, AbstractDeliveryOrder deliveryOrder)  
            : base(id) { 
            this.deliveryOrder = deliveryOrder; 
        } 

        [NotNull]
        public AbstractDeliveryOrder DeliveryOrder {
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

        public string Name {
            get {
                return name;
            }
            set {
                name = value;
            }
        }
    } 
} 
