/*
 * Implements IDeliveryOrdersService as a thin client over seven methods of the deliveryOrders
 * remote service: assigning an operator, cancelling, saving, force-closing and three kinds of
 * loading. The constructor builds one RemoteMethodCaller per method and declares its arguments by
 * name and type, and the public members only package their parameters and forward them. Each
 * operation is offered three ways: CreateCall for a call object, CallAsync with result and error
 * handlers, and Call returning a Task with an async state. A change to a remote signature
 * therefore has to be made in the constructor and in all three overloads.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    internal class DeliveryOrdersService: IDeliveryOrdersService
    {
        /// <summary>
        /// These are readonly callers, one per remote method, created once in the constructor and
        /// reused by every overload of that operation.
        /// </summary>
        readonly RemoteMethodCaller assignOperatorCaller;
        readonly RemoteMethodCaller cancelDeliveryOrderCaller;
        readonly RemoteMethodCaller forceCloseDeliveriesCaller;
        readonly RemoteMethodCaller loadDeliveryOrderCaller;
        readonly RemoteMethodCaller loadDeliveryOrdersByPhoneCaller;
        readonly RemoteMethodCaller loadSplitDeliveryOrdersCaller;
        readonly RemoteMethodCaller saveDeliveryOrderCaller;
        
        internal DeliveryOrdersService()
        {
            assignOperatorCaller = new RemoteMethodCaller("deliveryOrders", "assignOperator");
            // assignOperator takes two arguments, the User first and the nullable delivery id
            // second, and the overloads below pass them in that order.
            assignOperatorCaller.AddArg("deliveryOperator", typeof(User));
            assignOperatorCaller.AddArg("deliveryId", typeof(Guid?));
            cancelDeliveryOrderCaller = new RemoteMethodCaller("deliveryOrders", "cancelDeliveryOrder");
            cancelDeliveryOrderCaller.AddArg("deliveryOrder", typeof(DeliveryOrder));
            forceCloseDeliveriesCaller = new RemoteMethodCaller("deliveryOrders", "forceCloseDeliveries");
            // forceCloseDeliveries takes the whole collection as one argument.
            forceCloseDeliveriesCaller.AddArg("deliveryOrders", typeof(ICollection<DeliveryOrder>));
            loadDeliveryOrderCaller = new RemoteMethodCaller("deliveryOrders", "loadDeliveryOrder");
            // Both load-by-id and load-by-phone declare the loading request first and the lookup
            // key second, so the request travels with each lookup.
            loadDeliveryOrderCaller.AddArg("request", typeof(DeliveryOrdersBrdDataLoadingRequest));
            loadDeliveryOrderCaller.AddArg("deliveryOrderId", typeof(Guid?));
            loadDeliveryOrdersByPhoneCaller = new RemoteMethodCaller("deliveryOrders", "loadDeliveryOrdersByPhone");
            loadDeliveryOrdersByPhoneCaller.AddArg("request", typeof(DeliveryOrdersBrdDataLoadingRequest));
            loadDeliveryOrdersByPhoneCaller.AddArg("phone", typeof(string));
            loadSplitDeliveryOrdersCaller = new RemoteMethodCaller("deliveryOrders", "loadSplitDeliveryOrders");
            loadSplitDeliveryOrdersCaller.AddArg("deliveryOrder", typeof(DeliveryOrder));
            // cancelDeliveryOrder and saveDeliveryOrder both take a DeliveryOrder and are called
            // for a DeliveryOrderSaveResult. They differ only in the remote method name.
            saveDeliveryOrderCaller = new RemoteMethodCaller("deliveryOrders", "saveDeliveryOrder");
            saveDeliveryOrderCaller.AddArg("deliveryOrder", typeof(DeliveryOrder));
        }

        /// <summary>
        /// The call-object overloads pass their parameters straight to CreateCall in declaration
        /// order and attach no handlers or async state.
        /// </summary>
        public IServiceMethodCall<DeliveryOrder> AssignOperator(User deliveryOperator, Guid? deliveryId)
        {
            return assignOperatorCaller.CreateCall<DeliveryOrder>(deliveryOperator, deliveryId);
        }
        
        public IServiceMethodCall<DeliveryOrderSaveResult> CancelDeliveryOrder(DeliveryOrder deliveryOrder)
        {
            return cancelDeliveryOrderCaller.CreateCall<DeliveryOrderSaveResult>(deliveryOrder);
        }
        
        /// <summary>
        /// The requested result type is object, so callers of this overload get no typed value
        /// back.
        /// </summary>
        public IServiceMethodCall<object> ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders)
        {
            return forceCloseDeliveriesCaller.CreateCall<object>(deliveryOrders);
        }
        
        /// <summary>
        /// The request is sent alongside the id, and the result is the same
        /// DeliveryOrdersBrdDataLoadingResponse type that the loading service returns for all
        /// orders.
        /// </summary>
        public IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, Guid? deliveryOrderId)
        {
            return loadDeliveryOrderCaller.CreateCall<DeliveryOrdersBrdDataLoadingResponse>(request, deliveryOrderId);
        }
        
        public IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone)
        {
            return loadDeliveryOrdersByPhoneCaller.CreateCall<DeliveryOrdersBrdDataLoadingResponse>(request, phone);
        }
        
        /// <summary>
        /// Sends one DeliveryOrder and expects a collection of DeliveryOrder in return.
        /// </summary>
        public IServiceMethodCall<ICollection<DeliveryOrder>> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder)
        {
            return loadSplitDeliveryOrdersCaller.CreateCall<ICollection<DeliveryOrder>>(deliveryOrder);
        }
        
        public IServiceMethodCall<DeliveryOrderSaveResult> SaveDeliveryOrder(DeliveryOrder deliveryOrder)
        {
            return saveDeliveryOrderCaller.CreateCall<DeliveryOrderSaveResult>(deliveryOrder);
        }
        
        /// <summary>
        /// The callback overloads pack the parameters into an object array whose order must match
        /// the AddArg order in the constructor, here deliveryOperator then deliveryId. The array
        /// carries no names, so swapping its entries would send each value under the other's
        /// declared name and type.
        /// </summary>
        public void AssignOperator(User deliveryOperator, Guid? deliveryId, AsyncErrorHandler errorHandler, Action<DeliveryOrder> resultHandler)
        {
            assignOperatorCaller.CallAsync(new object[] { deliveryOperator, deliveryId }, resultHandler, errorHandler, null);
        }
        
        public void CancelDeliveryOrder(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler)
        {
            cancelDeliveryOrderCaller.CallAsync(new object[] { deliveryOrder }, resultHandler, errorHandler, null);
        }
        
        /// <summary>
        /// The result handler is a plain Action, so the object result of forceCloseDeliveries is
        /// not handed to the caller.
        /// </summary>
        public void ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders, AsyncErrorHandler errorHandler, Action resultHandler)
        {
            forceCloseDeliveriesCaller.CallAsync(new object[] { deliveryOrders }, resultHandler, errorHandler, null);
        }
        
        public void LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, Guid? deliveryOrderId, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler)
        {
            loadDeliveryOrderCaller.CallAsync(new object[] { request, deliveryOrderId }, resultHandler, errorHandler, null);
        }
        
        /// <summary>
        /// request comes first and phone second, matching the constructor declarations for
        /// loadDeliveryOrdersByPhone.
        /// </summary>
        public void LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone, AsyncErrorHandler errorHandler, Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler)
        {
            loadDeliveryOrdersByPhoneCaller.CallAsync(new object[] { request, phone }, resultHandler, errorHandler, null);
        }
        
        public void LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrder>> resultHandler)
        {
            loadSplitDeliveryOrdersCaller.CallAsync(new object[] { deliveryOrder }, resultHandler, errorHandler, null);
        }
        
        public void SaveDeliveryOrder(DeliveryOrder deliveryOrder, AsyncErrorHandler errorHandler, Action<DeliveryOrderSaveResult> resultHandler)
        {
            saveDeliveryOrderCaller.CallAsync(new object[] { deliveryOrder }, resultHandler, errorHandler, null);
        }

        /// <summary>
        /// The Task overloads build the same argument arrays as the callback overloads and pass
        /// asyncState to Call unchanged.
        /// </summary>
        public Task<DeliveryOrder> AssignOperator(User deliveryOperator, Guid? deliveryId, object asyncState)
        {
            return assignOperatorCaller.Call<DeliveryOrder>(new object[] { deliveryOperator, deliveryId }, asyncState);
        }

        public Task<DeliveryOrderSaveResult> CancelDeliveryOrder(DeliveryOrder deliveryOrder, object asyncState)
        {
            return cancelDeliveryOrderCaller.Call<DeliveryOrderSaveResult>(new object[] { deliveryOrder }, asyncState);
        }

        /// <summary>
        /// Task&lt;object&gt; mirrors the untyped result requested from forceCloseDeliveries.
        /// </summary>
        public Task<object> ForceCloseDeliveries(ICollection<DeliveryOrder> deliveryOrders, object asyncState)
        {
            return forceCloseDeliveriesCaller.Call<object>(new object[] { deliveryOrders }, asyncState);
        }

        public Task<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrder(DeliveryOrdersBrdDataLoadingRequest request, Guid? deliveryOrderId, object asyncState)
        {
            return loadDeliveryOrderCaller.Call<DeliveryOrdersBrdDataLoadingResponse>(new object[] { request, deliveryOrderId }, asyncState);
        }

        /// <summary>
        /// phone is a string and is forwarded as given; this class does no formatting or checking
        /// on it.
        /// </summary>
        public Task<DeliveryOrdersBrdDataLoadingResponse> LoadDeliveryOrdersByPhone(DeliveryOrdersBrdDataLoadingRequest request, string phone, object asyncState)
        {
            return loadDeliveryOrdersByPhoneCaller.Call<DeliveryOrdersBrdDataLoadingResponse>(new object[] { request, phone }, asyncState);
        }

        public Task<ICollection<DeliveryOrder>> LoadSplitDeliveryOrders(DeliveryOrder deliveryOrder, object asyncState)
        {
            return loadSplitDeliveryOrdersCaller.Call<ICollection<DeliveryOrder>>(new object[] { deliveryOrder }, asyncState);
        }

        public Task<DeliveryOrderSaveResult> SaveDeliveryOrder(DeliveryOrder deliveryOrder, object asyncState)
        {
            return saveDeliveryOrderCaller.Call<DeliveryOrderSaveResult>(new object[] { deliveryOrder }, asyncState);
        }
    }
}
