/*
 * Creates one client object for each of the six delivery services when the factory is built, and
 * returns that same object from the matching property on every read. All callers of one factory
 * therefore share these clients, and the factory keeps no other state.
 */
namespace Brarovo.Data
{
    /// <summary>
    /// Клиенты сервисов доставки (вызовы идут на сервер через подключение клиента)
    /// </summary>
    public class DeliveryServiceClientFactory : IDeliveryServiceClientFactory
    {
        /// <summary>
        /// Each field is filled by its initializer once per factory instance and is never
        /// reassigned. A property read never allocates, and two factories hold separate clients.
        /// </summary>
        private readonly IDeliveryOrdersDraftService deliveryOrdersDraftService = new DeliveryOrdersDraftService();
        private readonly ICustomerOrdersHistoryService customerOrdersHistoryService = new CustomerOrdersHistoryService();
        private readonly IDeliveryOrdersLoadingService deliveryOrdersLoadingService = new DeliveryOrdersLoadingService();
        private readonly IDeliveryOrdersService deliveryOrdersService = new DeliveryOrdersService();
        private readonly IDeliveryStopListService deliveryStopListService = new DeliveryStopListService();
        private readonly IDeliveryCourierLocationService deliveryCourierLocationService = new DeliveryCourierLocationService();

        public IDeliveryOrdersDraftService DeliveryOrdersDraftService
        {
            get { return deliveryOrdersDraftService; }
        }

        public ICustomerOrdersHistoryService CustomerOrdersHistoryService
        {
            get { return customerOrdersHistoryService; }
        }

        public IDeliveryOrdersLoadingService DeliveryOrdersLoadingService
        {
            get { return deliveryOrdersLoadingService; }
        }

        public IDeliveryOrdersService DeliveryOrdersService
        {
            get { return deliveryOrdersService; }
        }

        public IDeliveryStopListService DeliveryStopListService
        {
            get { return deliveryStopListService; }
        }

        public IDeliveryCourierLocationService DeliveryCourierLocationService
        {
            get { return deliveryCourierLocationService; }
        }
    }
}
