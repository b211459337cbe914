/*
 * Cash payment line of a delivery order that adds no fields of its own. Both public constructors
 * pass straight through to DeliveryPaymentItem, and the shorter one leaves the four flags false
 * and the additional data null.
 */
using System;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("CashDeliveryPaymentItem")]
  public class CashDeliveryPaymentItem : DeliveryPaymentItem
  {
    protected CashDeliveryPaymentItem()
    {
    }

    public CashDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
    }

    public CashDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum)
      : base(id, deliveryOrder, paymentType, sum)
    {
    }
  }
}
