/*
 * A modifier on an order item: a product with its own amount, price and sum, an optional size and
 * modifier group, and common, deleted and deletion-method fields. Unlike DeliveryOrderItem, it has
 * no base class and keeps its own Guid id, which has a public setter. Amount, price and sum are
 * stored as given; nothing here derives the sum from amount times price.
 */
using System;

using JetBrains.Annotations;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("DeliveryOrderItemModifier")]
  public class DeliveryOrderItemModifier
  {
    private Guid id;
    [HasDefaultValue]
    private Decimal amount;
    private ProductSize size;
    [HasDefaultValue]
    private Decimal price;
    [HasDefaultValue]
    private Boolean pricePredefined;
    [HasDefaultValue]
    private Decimal sum;
    private ProductGroup modifierGroup;
    [NotNull]
    private Product product;
    /// <summary>
    /// Starts true and neither constructor sets it, so new modifiers count as common until Common
    /// is changed.
    /// </summary>
    [HasDefaultValue]
    private Boolean common = true;
    private Boolean deleted;
    private DeletionMethod deletionMethod;

    protected DeliveryOrderItemModifier()
    {
    }

    /// <summary>
    /// The full form adds the modifier group and the deleted flag; size, pricePredefined and
    /// deletionMethod keep their defaults.
    /// </summary>
    public DeliveryOrderItemModifier(Guid id, Decimal amount, Decimal price, Decimal sum, ProductGroup modifierGroup, Product product, Boolean deleted)
    {
      this.id = id;
      this.amount = amount;
      this.price = price;
      this.sum = sum;
      this.modifierGroup = modifierGroup;
      this.product = product;
      this.deleted = deleted;
    }

    /// <summary>
    /// Short form: modifierGroup stays null and deleted stays false.
    /// </summary>
    public DeliveryOrderItemModifier(Guid id, Decimal amount, Decimal price, Decimal sum, Product product)
    {
      this.id = id;
      this.amount = amount;
      this.price = price;
      this.sum = sum;
      this.product = product;
    }

    public Guid Id
    {
      get { return id; }
      set { id = value; }
    }

    public Decimal Amount
    {
      get { return amount; }
      set { amount = value; }
    }

    public ProductSize Size
    {
      get { return size; }
      set { size = value; }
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

    public Decimal Sum
    {
      get { return sum; }
      set { sum = value; }
    }

    public ProductGroup ModifierGroup
    {
      get { return modifierGroup; }
      set { modifierGroup = value; }
    }

    [NotNull]
    public Product Product
    {
      get { return product; }
      // Only null is refused here; the constructors store product unchecked.
      set
      {
        if (value == null)
          throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
        product = value;
      }
    }

    public Boolean Deleted
    {
      get { return deleted; }
      set { deleted = value; }
    }

    public DeletionMethod DeletionMethod
    {
      get { return deletionMethod; }
      set { deletionMethod = value; }
    }

    public Boolean Common
    {
      get { return common; }
      set { common = value; }
    }
  }
}
