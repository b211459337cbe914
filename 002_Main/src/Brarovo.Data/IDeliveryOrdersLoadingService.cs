using System.Threading.Tasks;
using Brarovo.Framework.Rpc;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис для получения списка Заказов на доставку 
    /// </summary>
    public interface IDeliveryOrdersLoadingService
    {
        /// <summary>
        /// Получить Заказы за текущий день
        /// </summary>
        IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request);

        /// <summary>
        /// Получить Заказы за текущий день
        /// </summary>
        void GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request, AsyncErrorHandler errorHandler, System.Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler);

        /// <summary>
        /// Получить Заказы за текущий день
        /// </summary>
        Task<DeliveryOrdersBrdDataLoadingResponse> GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request, object asyncState);
    }
}
