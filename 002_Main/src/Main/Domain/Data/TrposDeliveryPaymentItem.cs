/*
 * Trpos payment line: a non-cash payment item with no fields of its own. Both public constructors
 * forward to NonCashDeliveryPaymentItem, and the short one keeps the four flags false and
 * additional data null.
 */
using System;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("TrposDeliveryPaymentItem")]
  public class TrposDeliveryPaymentItem : NonCashDeliveryPaymentItem
  {
    protected TrposDeliveryPaymentItem()
    {
    }

    public TrposDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
    }

    public TrposDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum)
      : base(id, deliveryOrder, paymentType, sum)
    {
    }
  }
}
