/*
 * One line of a delivery order: a product with an amount, price, sum and status, plus optional
 * combo, size, guest, waiter and aggregation links, a comment, deletion data and a list of
 * modifiers. The item keeps a reference to its owning AbstractDeliveryOrder but does not add
 * itself to that order. Amount, price and sum are stored separately as given, and nothing in this
 * class computes one from the others. Most properties are plain read-write; only DeliveryOrder and
 * Product refuse null, and Modifiers has no setter.
 */
using System;
using System.Collections.Generic;

using JetBrains.Annotations;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("DeliveryOrderItem")]
  public class DeliveryOrderItem : CachedEntity
  {
    /// <summary>
    /// NotNull is a JetBrains analysis hint and this field has no initializer, so after the
    /// protected constructor it and product are null until they are set.
    /// </summary>
    [NotNull]
    private AbstractDeliveryOrder deliveryOrder;
    [HasDefaultValue]
    private Decimal amount;
    [HasDefaultValue]
    private Decimal price;
    [HasDefaultValue]
    private Boolean pricePredefined;
    private Guid? comboId;
    private Guid? comboGroupId;
    [HasDefaultValue]
    private Boolean splitted;
    private Guid? orderItemsAggregationId;
    /// <summary>
    /// Starts true and neither constructor touches it, so every new item is a main piece until
    /// MainPiece is set to false.
    /// </summary>
    [HasDefaultValue]
    private Boolean mainPiece = true;
    [NotNull]
    private Product product;
    private ProductSize size;
    [HasDefaultValue]
    private Decimal sum;
    private Boolean deleted;
    private String comment;
    private DeliveryOrderItemStatus status;
    private DeletionMethod deletionMethod;
    private Guid? guestId;
    private Guid? waiterId;
    /// <summary>
    /// Created once per instance and readonly: the list reference never changes, so callers edit
    /// the modifiers in place through the Modifiers getter.
    /// </summary>
    [NotNull, HasDefaultValue]
    private readonly List<DeliveryOrderItemModifier> modifiers = new List<DeliveryOrderItemModifier>();

    protected DeliveryOrderItem()
    {
    }

    /// <summary>
    /// Besides the core fields, this also sets the combo ids, the deleted flag and the comment.
    /// Size, guest, waiter, aggregation id, deletion method, pricePredefined and splitted keep
    /// their defaults.
    /// </summary>
    public DeliveryOrderItem(Guid id, AbstractDeliveryOrder deliveryOrder, Decimal amount, Decimal price,
      Guid? comboId, Guid? comboGroupId, Product product, Decimal sum, Boolean deleted, string comment, DeliveryOrderItemStatus status)
      : base(id)
    {
      this.deliveryOrder = deliveryOrder;
      this.amount = amount;
      this.price = price;
      this.comboId = comboId;
      this.comboGroupId = comboGroupId;
      this.product = product;
      this.sum = sum;
      this.deleted = deleted;
      this.comment = comment;
      this.status = status;
    }

    /// <summary>
    /// Shorter form: the combo ids stay null, deleted stays false and comment stays null.
    /// </summary>
    public DeliveryOrderItem(Guid id, AbstractDeliveryOrder deliveryOrder, Decimal amount, Decimal price, Product product, Decimal sum, DeliveryOrderItemStatus status)
      : base(id)
    {
      this.deliveryOrder = deliveryOrder;
      this.amount = amount;
      this.price = price;
      this.product = product;
      this.sum = sum;
      this.status = status;
    }

    [NotNull]
    public AbstractDeliveryOrder DeliveryOrder
    {
      get { return deliveryOrder; }
      // Refuses null with ArgumentNullException; the constructors store their argument without
      // this check.
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        deliveryOrder = value;
      }
    }

    public Decimal Amount
    {
      get { return amount; }
      set { amount = value; }
    }

    public Decimal Price
    {
      get { return price; }
      set { price = value; }
    }

    public Boolean PricePredefined
    {
      get { return pricePredefined; }
      set { pricePredefined = value; }
    }

    public Guid? ComboId
    {
      get { return comboId; }
      set { comboId = value; }
    }

    public Guid? ComboGroupId
    {
      get { return comboGroupId; }
      set { comboGroupId = value; }
    }

    public Boolean Splitted
    {
      get { return splitted; }
      set { splitted = value; }
    }

    public Guid? OrderItemsAggregationId
    {
      get { return orderItemsAggregationId; }
      set { orderItemsAggregationId = value; }
    }

    public Boolean MainPiece
    {
      get { return mainPiece; }
      set { mainPiece = value; }
    }

    [NotNull]
    public Product Product
    {
      get { return product; }
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        product = value;
      }
    }

    public ProductSize Size
    {
      get { return size; }
      set { size = value; }
    }

    public Decimal Sum
    {
      get { return sum; }
      set { sum = value; }
    }

    public Boolean Deleted
    {
      get { return deleted; }
      set { deleted = value; }
    }

    public String Comment
    {
      get { return comment; }
      set { comment = value; }
    }

    public DeliveryOrderItemStatus Status
    {
      get { return status; }
      set { status = value; }
    }

    public DeletionMethod DeletionMethod
    {
      get { return deletionMethod; }
      set { deletionMethod = value; }
    }

    public Guid? GuestId
    {
      get { return guestId; }
      set { guestId = value; }
    }

    public Guid? WaiterId
    {
      get { return waiterId; }
      set { waiterId = value; }
    }

    [NotNull]
    public List<DeliveryOrderItemModifier> Modifiers
    {
      get { return modifiers; }
    }
  }
}
