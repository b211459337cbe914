/*
 * Non-cash payment line that adds a credential string and a MidaRex1SearchScope to the shared
 * payment fields. Both public constructors require both values, and the shorter one leaves the
 * base flags false and additional data null.
 */
using System;

using JetBrains.Annotations;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("MidaRex1DeliveryPaymentItem")]
  public class MidaRex1DeliveryPaymentItem : NonCashDeliveryPaymentItem
  {
    /// <summary>
    /// The empty-string initializer keeps it non-null after the protected constructor. The
    /// Credential setter throws ArgumentNullException on null, while the constructors store their
    /// argument unchecked.
    /// </summary>
    [NotNull, HasDefaultValue]
    private string credential = "";
    /// <summary>
    /// Has no initializer, so it holds the enum's default value until it is set.
    /// </summary>
    private MidaRex1SearchScope searchScope;

    protected MidaRex1DeliveryPaymentItem()
    {
    }

    public MidaRex1DeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData, String credential, MidaRex1SearchScope searchScope)
      : base(id, deliveryOrder, paymentType, sum, isPrepay, isPreliminary, isExternal, isProcessedExternally, additionalData)
    {
      this.credential = credential;
      this.searchScope = searchScope;
    }

    public MidaRex1DeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, String credential, MidaRex1SearchScope searchScope)
      : base(id, deliveryOrder, paymentType, sum)
    {
      this.credential = credential;
      this.searchScope = searchScope;
    }

    [NotNull]
    public String Credential
    {
      get { return credential; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        credential = value;
      }
    }

    public MidaRex1SearchScope SearchScope
    {
      get { return searchScope; }
      set { searchScope = value; }
    }
  }
}
