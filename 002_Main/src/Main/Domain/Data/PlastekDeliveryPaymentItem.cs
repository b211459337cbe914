/*
 * Plastek payment line: a non-cash payment item that adds a card number string to the shared
 * payment fields. Both public constructors forward the common arguments to the base class and then
 * store the card number.
 */
using System;

using Brarovo.Framework.Data;
using JetBrains.Annotations;

namespace Brarovo.Data
{
  [DataClass("PlastekDeliveryPaymentItem")]
  public class PlastekDeliveryPaymentItem : NonCashDeliveryPaymentItem
  {
    /// <summary>
    /// Starts as an empty string, so an item made through the protected constructor holds no null;
    /// NotNull here is only a JetBrains analysis hint.
    /// </summary>
    [NotNull, HasDefaultValue]
    private String cardNumber = "";

    protected PlastekDeliveryPaymentItem()
    {
    }

    public PlastekDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData, String cardNumber)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
      this.cardNumber = cardNumber;
    }

    public PlastekDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, String cardNumber)
      : base(id, deliveryOrder, paymentType, sum)
    {
      this.cardNumber = cardNumber;
    }

    [NotNull]
    public String CardNumber
    {
      get { return cardNumber; }
      // Null is rejected only here; the constructors keep their argument without checking it.
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        cardNumber = value;
      }
    }
  }
}
