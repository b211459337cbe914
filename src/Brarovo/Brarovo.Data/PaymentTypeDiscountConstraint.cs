/*
 * Link between one payment type and one discount type; when Unbound is true, an order with that
 * discount cannot be paid with that payment type.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Связь типа оплаты со скидкой: Unbound - заказ со скидкой нельзя оплатить этим типом оплаты
    /// </summary>
    [DataClass("PaymentTypeDiscountConstraint")]
    public class PaymentTypeDiscountConstraint : CachedEntity
    {
        private PaymentType paymentType;

        private DiscountType discountType;

        private bool unbound;

        protected PaymentTypeDiscountConstraint()
        {
        }

        public PaymentTypeDiscountConstraint(Guid id, PaymentType paymentType, DiscountType discountType, bool unbound)
            : base(id)
        {
            this.paymentType = paymentType;
            this.discountType = discountType;
            this.unbound = unbound;
        }

        /// <summary>
        /// The payment type and discount type pair is fixed at construction and has no setters;
        /// only Unbound can change.
        /// </summary>
        public PaymentType PaymentType
        {
            get { return paymentType; }
        }

        public DiscountType DiscountType
        {
            get { return discountType; }
        }

        /// <summary>
        /// False means the payment type is allowed for the discount.
        /// </summary>
        public bool Unbound
        {
            get { return unbound; }
            set { unbound = value; }
        }
    }
}
