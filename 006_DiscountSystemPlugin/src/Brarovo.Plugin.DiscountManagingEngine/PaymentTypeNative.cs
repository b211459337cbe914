/*
 * Holds a payment type's display name and Guid identifier as plain settable properties.
 */
using System;

namespace Brarovo.Plugin.DiscountSystem
{
    public class PaymentTypeNative
    {
        public String Name { get; set; }
        public Guid Id { get; set; }
    }
}
