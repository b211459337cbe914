/*
 * Payment line, derived directly from DeliveryPaymentItem, that adds a reason string. The long
 * constructor stores the reason. The short and protected constructors leave it null, and the
 * Reason property accepts null as well.
 */
using System;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("WriteoffDeliveryPaymentItem")]
  public class WriteoffDeliveryPaymentItem : DeliveryPaymentItem
  {
    private string reason;

    protected WriteoffDeliveryPaymentItem()
    {
    }

    public WriteoffDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData, string reason)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
      this.reason = reason;
    }

    public WriteoffDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum)
      : base(id, deliveryOrder, paymentType, sum)
    {
    }

    public string Reason
    {
      get { return reason; }
      set { reason = value; }
    }
  }
}
