/*
 * Abstract layer between DeliveryPaymentItem and the non-cash payment kinds: card, external API,
 * JalneLio, MidaRex1, Plastek, Sbrf, SmartSale and Trpos. It adds no state, and its three
 * protected constructors only forward to the base, so its only effect is the shared base type.
 */
using System;

using JetBrains.Annotations;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("NonCashDeliveryPaymentItem")]
  public abstract class NonCashDeliveryPaymentItem : DeliveryPaymentItem
  {
    protected NonCashDeliveryPaymentItem()
    {
    }

    protected NonCashDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
    }

    protected NonCashDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum)
      : base(id, deliveryOrder, paymentType, sum)
    {
    }
  }
}
