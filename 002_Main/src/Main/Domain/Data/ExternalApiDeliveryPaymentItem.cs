/*
 * Non-cash payment line that adds a free-form customData string to the shared payment fields. Only
 * the long constructor sets customData; the short one leaves it null, and the property accepts
 * null as well.
 */
using System;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("ExternalApiDeliveryPaymentItem")]
  public class ExternalApiDeliveryPaymentItem : NonCashDeliveryPaymentItem
  {
    private string customData;

    protected ExternalApiDeliveryPaymentItem()
    {
    }

    public ExternalApiDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData, string customData)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
      this.customData = customData;
    }

    /// <summary>
    /// Short form: the base flags stay false, additional data stays null and customData stays null.
    /// </summary>
    public ExternalApiDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum)
      : base(id, deliveryOrder, paymentType, sum)
    {
    }

    public string CustomData
    {
      get { return customData; }
      set { customData = value; }
    }
  }
}
