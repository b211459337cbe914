/*
 * Declares the client contract for delivery order operations: assigning an operator to a delivery,
 * cancelling, saving and force-closing orders, and loading orders by id, by phone, or as the split
 * orders of a given order. Each operation appears in three forms with matching parameters: first a
 * call object, then result and error handlers, then a Task with an async state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;

namespace Brarovo.Data
{
    public interface IDeliveryOrdersService
    {
        /// <summary>
        /// The call-object forms take only the operation's own parameters and return an
        /// IServiceMethodCall typed by the expected result.
        /// </summary>
        IServiceMethodCall<DeliveryOrder> AssignOperator(User deliveryOperator, Guid? deliveryId);
        IServiceMethodCall<DeliveryOrderSaveResult> CancelDeliveryOrder(DeliveryOrder deliveryOrder);
        /// <summary>
        /// Force closing returns object, so no typed result is defined for it.
        /// </summary>
        IServiceMethodCall<object> ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders);
        /// <summary>
        /// The load operations that take a DeliveryOrdersBrdDataLoadingRequest return a
        /// DeliveryOrdersBrdDataLoadingResponse, the same type the loading service returns for all
        /// orders.
        /// </summary>
        IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, Guid? deliveryOrderId);
        IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone);
        IServiceMethodCall<ICollection<DeliveryOrder>> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder);
        IServiceMethodCall<DeliveryOrderSaveResult> SaveDeliveryOrder(DeliveryOrder deliveryOrder);
        
        /// <summary>
        /// The callback forms put the error handler before the result handler, and the result
        /// handler takes the operation's result type.
        /// </summary>
        void AssignOperator(User deliveryOperator, Guid? deliveryId, AsyncErrorHandler errorHandler, Action<DeliveryOrder> resultHandler);
        void CancelDeliveryOrder(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler);
        /// <summary>
        /// Its result handler is a plain Action with no argument.
        /// </summary>
        void ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders, AsyncErrorHandler errorHandler, Action resultHandler);
        void LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, Guid? deliveryOrderId, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler);
        void LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler);
        void LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrder>> resultHandler);
        void SaveDeliveryOrder(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler);

        /// <summary>
        /// The Task forms add an asyncState parameter and return a Task of the same result type as
        /// the call-object form.
        /// </summary>
        Task<DeliveryOrder> AssignOperator(User deliveryOperator, Guid? deliveryId, object asyncState);
        Task<DeliveryOrderSaveResult> CancelDeliveryOrder(DeliveryOrder deliveryOrder, object asyncState);
        Task<object> ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders, object asyncState);
        Task<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, Guid? deliveryOrderId, object asyncState);
        Task<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone, object asyncState);
        Task<ICollection<DeliveryOrder>> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder, object asyncState);
        Task<DeliveryOrderSaveResult> SaveDeliveryOrder(DeliveryOrder deliveryOrder, object asyncState);
    }
}
