/*
 * Payment line, derived directly from DeliveryPaymentItem rather than the non-cash base, that adds
 * an integer count to the shared payment fields. Only the long constructor sets count; the short
 * one leaves it zero.
 */
using System;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("VoucherDeliveryPaymentItem")]
  public class VoucherDeliveryPaymentItem : DeliveryPaymentItem
  {
    /// <summary>
    /// Int32 with no range check here, so zero or negative values are stored as given.
    /// </summary>
    private Int32 count;

    protected VoucherDeliveryPaymentItem()
    {
    }

    public VoucherDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData, Int32 count)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
      this.count = count;
    }

    public VoucherDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum)
      : base(id, deliveryOrder, paymentType, sum)
    {
    }

    public Int32 Count
    {
      get { return count; }
      set { count = value; }
    }
  }
}
