/*
 * Sbrf payment line: a non-cash payment item with no fields of its own. Both public constructors
 * only forward to NonCashDeliveryPaymentItem, and the short one leaves the four flags false and
 * additional data null.
 */
using System;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("SbrfDeliveryPaymentItem")]
  public class SbrfDeliveryPaymentItem : NonCashDeliveryPaymentItem
  {
    protected SbrfDeliveryPaymentItem()
    {
    }

    public SbrfDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
    }

    public SbrfDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum)
      : base(id, deliveryOrder, paymentType, sum)
    {
    }
  }
}
