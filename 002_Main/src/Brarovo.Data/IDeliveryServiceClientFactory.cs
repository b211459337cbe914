/*
 * Groups the six delivery client service interfaces as read-only properties, so a consumer can
 * reach every delivery service through one object.
 */
namespace Brarovo.Data
{
    public interface IDeliveryServiceClientFactory
    {
        IDeliveryOrdersDraftService DeliveryOrdersDraftService { get; }
        ICustomerOrdersHistoryService CustomerOrdersHistoryService { get; }
        IDeliveryOrdersLoadingService DeliveryOrdersLoadingService { get; }
        IDeliveryOrdersService DeliveryOrdersService { get; }
        IDeliveryStopListService DeliveryStopListService { get; }
        IDeliveryCourierLocationService DeliveryCourierLocationService { get; }
    }
}
