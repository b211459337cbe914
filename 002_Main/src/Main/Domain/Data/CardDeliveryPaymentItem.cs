/*
 * Card payment line of a delivery order: a non-cash payment item that adds a card number string to
 * the shared payment fields. Both public constructors forward the common arguments to the base
 * class and then store the card number.
 */
using System;

using JetBrains.Annotations;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("CardDeliveryPaymentItem")]
  public class CardDeliveryPaymentItem : NonCashDeliveryPaymentItem
  {
    /// <summary>
    /// Starts as an empty string, so an item built through the protected constructor never holds
    /// null; the JetBrains NotNull attribute is only an analysis hint.
    /// </summary>
    [NotNull, HasDefaultValue]
    private String cardNumber = "";

    protected CardDeliveryPaymentItem()
    {
    }

    public CardDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData, String cardNumber)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
      this.cardNumber = cardNumber;
    }

    public CardDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, String cardNumber)
      : base(id, deliveryOrder, paymentType, sum)
    {
      this.cardNumber = cardNumber;
    }

    [NotNull]
    public String CardNumber
    {
      get { return cardNumber; }
      // Only the setter rejects null, with ArgumentNullException; the constructors store their
      // argument as given.
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        cardNumber = value;
      }
    }
  }
}
