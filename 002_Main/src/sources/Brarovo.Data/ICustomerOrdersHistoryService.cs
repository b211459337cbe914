using System;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис для работы с историей заказов гостя.
    /// </summary>
    public interface ICustomerOrdersHistoryService
    {
        /// <summary>
        /// История заказов гостя
        /// </summary>
        IServiceMethodCall<CustomerOrdersHistoryResult> LoadCustomerOrdersHistory(Guid? customerId);

        /// <summary>
        /// История заказов гостя
        /// </summary>
        void LoadCustomerOrdersHistory(Guid? customerId, AsyncErrorHandler errorHandler, Action<CustomerOrdersHistoryResult> resultHandler);

        /// <summary>
        /// История заказов гостя
        /// </summary>
        Task<CustomerOrdersHistoryResult> LoadCustomerOrdersHistory(Guid? customerId, object asyncState);
    }
}
