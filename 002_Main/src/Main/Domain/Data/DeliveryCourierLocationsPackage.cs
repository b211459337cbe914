/*
 * Mutable holder that groups a courier, a collection of delivery orders, a list of courier
 * locations and an optional start time. The two-argument constructor sets only the courier and the
 * start time. Orders and Locations stay null until they are assigned, so readers must check them
 * before use.
 */
using System;
using System.Collections.Generic;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("DeliveryCourierLocationsPackage")]
  public class DeliveryCourierLocationsPackage
  {
    private User courier;
    private ICollection<DeliveryOrder> orders;
    private List<DeliveryCourierLocation> locations;
    private DateTime? startTime;

    public DeliveryCourierLocationsPackage() { }

    public DeliveryCourierLocationsPackage(User courier, DateTime? startTime)
    {
      this.courier = courier;
      this.startTime = startTime;
    }

    public User Courier
    {
      get { return courier; }
      set { courier = value; }
    }

    public ICollection<DeliveryOrder> Orders
    {
      get { return orders; }
      set { orders = value; }
    }

    public List<DeliveryCourierLocation> Locations
    {
      get { return locations; }
      set { locations = value; }
    }

    public DateTime? StartTime
    {
      get { return startTime; }
      set { startTime = value; }
    }
  }
}
