/*
 * Request for loading delivery-order data that extends BrdDataLoadingRequest. It forwards the
 * customers and streets revisions to the base class and adds a nested orders-loading request plus
 * three nullable revision numbers: one for delivery terminals, one for their exchange states and
 * one for stop-list items.
 */
using System;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("DeliveryOrdersBrdDataLoadingRequest")]
  public class DeliveryOrdersBrdDataLoadingRequest : BrdDataLoadingRequest
  {
    private DeliveryOrdersLoadingRequest deliveryOrdersLoadingRequest;
    /// <summary>
    /// Each revision is an int? that may be null, and this class puts no range on the numbers it
    /// stores.
    /// </summary>
    private int? deliveryTerminalsRevision;
    private int? deliveryTerminalsExchangeStatesRevision;
    private int? deliveryStopListItemsRevision;

    /// <summary>
    /// Because of the Obsolete attribute, calling this constructor from C# raises a compiler
    /// warning. It leaves every field of this class null.
    /// </summary>
    [Obsolete("Although this constructor is public, it is advisable not to call it in C# code, because it is intended for RPC purposes only.")]
    public DeliveryOrdersBrdDataLoadingRequest()
    {
    }

    /// <summary>
    /// Only the customers and streets revisions reach the base constructor; the other four
    /// arguments are kept here.
    /// </summary>
    public DeliveryOrdersBrdDataLoadingRequest(int? customersRevision, int? streetsRevision, DeliveryOrdersLoadingRequest deliveryOrdersLoadingRequest, int? deliveryTerminalsRevision, int? deliveryTerminalsExchangeStatesRevision, int? deliveryStopListItemsRevision) : 
      base(customersRevision, streetsRevision)
    {
      this.deliveryOrdersLoadingRequest = deliveryOrdersLoadingRequest;
      this.deliveryTerminalsRevision = deliveryTerminalsRevision;
      this.deliveryTerminalsExchangeStatesRevision = deliveryTerminalsExchangeStatesRevision;
      this.deliveryStopListItemsRevision = deliveryStopListItemsRevision;
    }

    public DeliveryOrdersLoadingRequest DeliveryOrdersLoadingRequest
    {
      get { return deliveryOrdersLoadingRequest; }
      set { deliveryOrdersLoadingRequest = value; }
    }

    public int? DeliveryTerminalsRevision
    {
      get { return deliveryTerminalsRevision; }
      set { deliveryTerminalsRevision = value; }
    }

    public int? DeliveryTerminalsExchangeStatesRevision
    {
      get { return deliveryTerminalsExchangeStatesRevision; }
      set { deliveryTerminalsExchangeStatesRevision = value; }
    }

    public int? DeliveryStopListItemsRevision
    {
      get { return deliveryStopListItemsRevision; }
      set { deliveryStopListItemsRevision = value; }
    }
  }
}
