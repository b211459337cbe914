/*
 * Pairs a payment type with a discount type and compares pairs by the Ids of both parts.
 */
namespace Brarovo.Plugin.DiscountSystem
{
    public sealed class PaymentTypeDiscountTypePair
    {
        public PaymentTypeNative PaymentType { get; set; }
        public DiscountTypeNative DiscountType { get; set; }

        /// <summary>
        /// For each part, both null counts as equal, one null as unequal, and otherwise the Ids
        /// must match; a pair with no discount and payment Id A equals another such pair with Id A.
        /// </summary>
        public override bool Equals(object obj)
        {
            var otherPair = obj as PaymentTypeDiscountTypePair;
            if (otherPair == null)
            {
                return false;
            }
            if (!(DiscountType == null && otherPair.DiscountType == null))
            {
                if (DiscountType == null && otherPair.DiscountType != null || DiscountType != null && otherPair.DiscountType == null)
                {
                    return false;
                }
                if (DiscountType != null && !DiscountType.Id.Equals(otherPair.DiscountType.Id))
                {
                    return false;
                }
            }
            if (!(PaymentType == null && otherPair.PaymentType == null))
            {
                if (PaymentType == null && otherPair.PaymentType != null || PaymentType != null && otherPair.PaymentType == null)
                {
                    return false;
                }
                if (PaymentType != null && !PaymentType.Id.Equals(otherPair.PaymentType.Id))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A constant hash stays consistent with the Id-based Equals; every pair shares one bucket.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }
    }
}
