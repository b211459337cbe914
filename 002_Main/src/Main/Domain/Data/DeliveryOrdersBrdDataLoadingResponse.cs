/*
 * Response paired with the delivery-orders loading request. It wraps a nested orders-loading
 * response and three collections: delivery terminals, their exchange states and stop-list items.
 * The public constructor sets only the nested response, so the three collections stay null until
 * they are assigned and consumers must check them before enumerating.
 */
using System.Collections.Generic;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("DeliveryOrdersBrdDataLoadingResponse")]
  public class DeliveryOrdersBrdDataLoadingResponse : BrdDataLoadingResponse
  {
    private DeliveryOrdersLoadingResponse deliveryOrdersLoadingResponse;
    private ICollection<DeliveryTerminal> deliveryTerminals;
    private ICollection<DeliveryTerminalExchangeState> deliveryTerminalsExchangeStates;
    private ICollection<DeliveryStopListItem> deliveryStopListItems;

    /// <summary>
    /// Protected, so outside code must build the response through the public constructor; this one
    /// leaves every field null.
    /// </summary>
    protected DeliveryOrdersBrdDataLoadingResponse()
    {
    }

    public DeliveryOrdersBrdDataLoadingResponse(DeliveryOrdersLoadingResponse deliveryOrdersLoadingResponse)
    {
      this.deliveryOrdersLoadingResponse = deliveryOrdersLoadingResponse;
    }

    public DeliveryOrdersLoadingResponse DeliveryOrdersLoadingResponse
    {
      get { return deliveryOrdersLoadingResponse; }
      set { deliveryOrdersLoadingResponse = value; }
    }

    public ICollection<DeliveryTerminal> DeliveryTerminals
    {
      get { return deliveryTerminals; }
      set { deliveryTerminals = value; }
    }

    public ICollection<DeliveryTerminalExchangeState> DeliveryTerminalsExchangeStates
    {
      get { return deliveryTerminalsExchangeStates; }
      set { deliveryTerminalsExchangeStates = value; }
    }

    public ICollection<DeliveryStopListItem> DeliveryStopListItems
    {
      get { return deliveryStopListItems; }
      set { deliveryStopListItems = value; }
    }
  }
}
