/*
 * Records one discount or increase on an order as a cached entity. It keeps a back-reference to
 * the owning AbstractDeliveryOrder, so it can belong to either a DeliveryOrder or a
 * DeliveryOrderDraft. Setting DeliveryOrder does not add the entry to that order's Discounts list;
 * the two sides are kept separately. The order and the discount type are NotNull through their
 * setters. The card number and the card id are optional and are not set by the constructor.
 */
using System;
using Brarovo.Framework.Data; 
using JetBrains.Annotations; 

namespace Brarovo.Data { 
    [DataClass("DeliveryDiscount")] 
    public class DeliveryDiscount : CachedEntity { 
        [NotNull] 
        private AbstractDeliveryOrder deliveryOrder; 

        [NotNull] 
        private DiscountType discountCardType; 

        private string cardNumber; 

        private Guid? discountCardId; 

        /// <summary>
        /// DeliveryOrder.TotalDiscountOrIncreaseSum adds this value across all discounts, so
        /// entries of 50 and -20 total 30.
        /// </summary>
        [HasDefaultValue] 
        private decimal discountOrIncreaseSum; 

        protected DeliveryDiscount()  
        { 
        } 
        
        /// <summary>
        /// Leaves cardNumber and discountCardId null. It stores the order and the type without the
        /// setters' null checks.
        /// </summary>
        public DeliveryDiscount(Guid id, AbstractDeliveryOrder deliveryOrder, DiscountType discountCardType,
            decimal discountOrIncreaseSum)  
            : base(id) { 
            this.deliveryOrder = deliveryOrder; 
            this.discountCardType = discountCardType; 
            this.discountOrIncreaseSum = discountOrIncreaseSum; 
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

        [NotNull]
        public DiscountType DiscountCardType {
            get {
                return discountCardType;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                discountCardType = value;
            }
        }

        public string CardNumber {
            get {
                return cardNumber;
            }
            set {
                cardNumber = value;
            }
        }

        public Guid? DiscountCardId {
            get {
                return discountCardId;
            }
            set {
                discountCardId = value;
            }
        }

        public decimal DiscountOrIncreaseSum {
            get {
                return discountOrIncreaseSum;
            }
            set {
                discountOrIncreaseSum = value;
            }
        }
    } 
} 
