/*
 * Non-cash payment line that adds a card number, an external id with its JalneLioExternalIdType,
 * and a decimal discount to the shared payment fields. Both public constructors take all four
 * extra values. They differ only in whether the flags and additional data are passed to the base
 * or left at its defaults.
 */
using System;

using JetBrains.Annotations;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("JalneLioDeliveryPaymentItem")]
  public class JalneLioDeliveryPaymentItem : NonCashDeliveryPaymentItem
  {
    /// <summary>
    /// cardNumber and externalId start as empty strings, so the protected constructor leaves them
    /// non-null. Their setters refuse null, but the constructors store whatever they receive.
    /// </summary>
    [NotNull, HasDefaultValue]
    private string cardNumber = "";
    /// <summary>
    /// Has no initializer, so it holds the enum's default value until a constructor or setter
    /// assigns it.
    /// </summary>
    private JalneLioExternalIdType externalIdType;
    [NotNull, HasDefaultValue]
    private string externalId = "";
    /// <summary>
    /// Starts at zero and is stored as given; nothing in this class subtracts it from Sum or limits
    /// its range.
    /// </summary>
    [HasDefaultValue]
    private decimal discount;

    protected JalneLioDeliveryPaymentItem()
    {
    }

    public JalneLioDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData, string cardNumber, JalneLioExternalIdType externalIdType, string externalId, decimal discount)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
      this.cardNumber = cardNumber;
      this.externalIdType = externalIdType;
      this.externalId = externalId;
      this.discount = discount;
    }

    public JalneLioDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, string cardNumber, JalneLioExternalIdType externalIdType, string externalId, decimal discount)
      : base(id, deliveryOrder, paymentType, sum)
    {
      this.cardNumber = cardNumber;
      this.externalIdType = externalIdType;
      this.externalId = externalId;
      this.discount = discount;
    }

    [NotNull]
    public String CardNumber
    {
      get { return cardNumber; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        cardNumber = value;
      }
    }

    public JalneLioExternalIdType ExternalIdType
    {
      get { return externalIdType; }
      set { externalIdType = value; }
    }

    [NotNull]
    public String ExternalId
    {
      get { return externalId; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        externalId = value;
      }
    }

    public Decimal Discount
    {
      get { return discount; }
      set { discount = value; }
    }
  }
}
