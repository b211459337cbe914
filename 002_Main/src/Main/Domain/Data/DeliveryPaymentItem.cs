/*
 * Abstract base for the payment lines of a delivery order shown here. It holds the owning order,
 * the payment type, the sum, four flags and free-form additional data, and it passes the id to
 * CachedEntity. Subclasses add fields for their payment method and call one of the two protected
 * constructors.
 */
using System;

using JetBrains.Annotations;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("DeliveryPaymentItem")]
  public abstract class DeliveryPaymentItem : CachedEntity
  {
    /// <summary>
    /// NotNull on these fields is a JetBrains analysis hint; the runtime null check lives only in
    /// the DeliveryOrder and PaymentType setters.
    /// </summary>
    [NotNull]
    private AbstractDeliveryOrder deliveryOrder;
    [NotNull]
    private PaymentType paymentType;
    [HasDefaultValue]
    private Decimal sum;
    /// <summary>
    /// These four flags have no initializer, so they start false unless the long constructor or a
    /// setter changes them.
    /// </summary>
    private Boolean isPrepay;
    private Boolean isPreliminary;
    private Boolean isExternal;
    private Boolean isProcessedExternally;
    private String additionalData;

    protected DeliveryPaymentItem()
    {
    }

    /// <summary>
    /// The long form sets every field; subclasses with extra state pass the first nine arguments on
    /// and keep the rest themselves.
    /// </summary>
    protected DeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum, Boolean isPrepay, Boolean isPreliminary, Boolean isExternal, Boolean isProcessedExternally, String additionalData)
      : base(id)
    {
      this.deliveryOrder = deliveryOrder;
      this.paymentType = paymentType;
      this.sum = sum;
      this.isPrepay = isPrepay;
      this.isPreliminary = isPreliminary;
      this.isExternal = isExternal;
      this.isProcessedExternally = isProcessedExternally;
      this.additionalData = additionalData;
    }

    /// <summary>
    /// Short form: isPrepay, isPreliminary, isExternal and isProcessedExternally stay false and
    /// additionalData stays null. Each subclass's short constructor routes here.
    /// </summary>
    protected DeliveryPaymentItem(Guid id, AbstractDeliveryOrder deliveryOrder, PaymentType paymentType, Decimal sum)
      : base(id)
    {
      this.deliveryOrder = deliveryOrder;
      this.paymentType = paymentType;
      this.sum = sum;
    }

    [NotNull]
    public AbstractDeliveryOrder DeliveryOrder
    {
      get { return deliveryOrder; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        deliveryOrder = value;
      }
    }

    [NotNull]
    public PaymentType PaymentType
    {
      get { return paymentType; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        paymentType = value;
      }
    }

    /// <summary>
    /// Stored as given, with no sign or range check in this class.
    /// </summary>
    public Decimal Sum
    {
      get { return sum; }
      set { sum = value; }
    }

    public Boolean IsPrepay
    {
      get { return isPrepay; }
      set { isPrepay = value; }
    }

    public Boolean IsPreliminary
    {
      get { return isPreliminary; }
      set { isPreliminary = value; }
    }

    public Boolean IsExternal
    {
      get { return isExternal; }
      set { isExternal = value; }
    }

    public Boolean IsProcessedExternally
    {
      get { return isProcessedExternally; }
      set { isProcessedExternally = value; }
    }

    public String AdditionalData
    {
      get { return additionalData; }
      set { additionalData = value; }
    }
  }
}
