/*
 * Payment line of a delivery order charged to a counteragent, stored as a User next to the shared
 * payment fields. Both public constructors forward the common arguments to DeliveryPaymentItem and
 * then store the counteragent.
 */
using System;

using JetBrains.Annotations;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("CreditDeliveryPaymentItem")]
  public class CreditDeliveryPaymentItem : DeliveryPaymentItem
  {
    /// <summary>
    /// Has no initializer, so after the protected parameterless constructor it stays null until the
    /// property is set, despite the NotNull hint.
    /// </summary>
    [NotNull]
    private User counteragent;

    protected CreditDeliveryPaymentItem()
    {
    }

    public CreditDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData, User counteragent)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
      this.counteragent = counteragent;
    }

    public CreditDeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, User counteragent)
      : base(id, deliveryOrder, paymentType, sum)
    {
      this.counteragent = counteragent;
    }

    [NotNull]
    public User Counteragent
    {
      get { return counteragent; }
      // Null is refused here with ArgumentNullException, unlike the constructors, which store
      // whatever they receive.
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        counteragent = value;
      }
    }
  }
}
