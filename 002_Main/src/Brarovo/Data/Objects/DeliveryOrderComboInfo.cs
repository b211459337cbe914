/*
 * Stores one combo line of an order as a cached entity, with a back-reference to the owning
 * AbstractDeliveryOrder. It also holds a name, an integer amount, an optional price and an
 * optional source id. Only the order reference is guarded against null. Setting it does not add
 * the combo to the order's Combos list.
 */
using System;
using Brarovo.Framework.Data; 
using JetBrains.Annotations; 

namespace Brarovo.Data { 
    [DataClass("DeliveryOrderComboInfo")] 
    public class DeliveryOrderComboInfo : CachedEntity { 
        [NotNull] 
        private AbstractDeliveryOrder deliveryOrder; 

        private string name; 

        private int amount; 

        /// <summary>
        /// Nullable, so a combo can exist with no price recorded.
        /// </summary>
        private decimal? price; 

        private Guid? sourceId; 

        protected DeliveryOrderComboInfo()  
        { 
        } 
        
        /// <summary>
        /// Stores every argument as given, without the order setter's null check.
        /// </summary>
        public DeliveryOrderComboInfo(Guid id, AbstractDeliveryOrder deliveryOrder, string name, int amount, decimal? price, Guid? sourceId)  
            : base(id) { 
            this.deliveryOrder = deliveryOrder; 
            this.name = name; 
            this.amount = amount; 
            this.price = price; 
            this.sourceId = sourceId; 
        } 
        
        /// <summary>
        /// Leaves name null, amount 0, and price and sourceId null.
        /// </summary>
        public DeliveryOrderComboInfo(Guid id, AbstractDeliveryOrder deliveryOrder)  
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

        public int Amount {
            get {
                return amount;
            }
            set {
                amount = value;
            }
        }

        public decimal? Price {
            get {
                return price;
            }
            set {
                price = value;
            }
        }

        public Guid? SourceId {
            get {
                return sourceId;
            }
            set {
                sourceId = value;
            }
        }
    } 
} 
