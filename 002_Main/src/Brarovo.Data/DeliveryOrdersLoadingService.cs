/*
 * Wraps the remote method getAllDeliveryOrdersBrdData of the deliveryOrdersLoading service behind
 * IDeliveryOrdersLoadingService. The constructor builds one RemoteMethodCaller and declares its
 * single request argument. All three public overloads forward to that same caller and differ only
 * in how the result comes back.
 */
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    internal class DeliveryOrdersLoadingService : IDeliveryOrdersLoadingService
    {
        /// <summary>
        /// Readonly and set once in the constructor, then shared by every overload below.
        /// </summary>
        readonly RemoteMethodCaller getAllDeliveryOrdersBrdDataCaller;

        internal DeliveryOrdersLoadingService()
        {
            getAllDeliveryOrdersBrdDataCaller = new RemoteMethodCaller("deliveryOrdersLoading", "getAllDeliveryOrdersBrdData");
            getAllDeliveryOrdersBrdDataCaller.AddArg("request", typeof(DeliveryOrdersBrdDataLoadingRequest));
        }

        /// <summary>
        /// Passes the request to CreateCall and returns the IServiceMethodCall it yields, with no
        /// handlers or async state attached.
        /// </summary>
        public IServiceMethodCall<DeliveryOrdersBrdDataLoadingResponse> GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request)
        {
            return getAllDeliveryOrdersBrdDataCaller.CreateCall<DeliveryOrdersBrdDataLoadingResponse>(request);
        }

        public void GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request, AsyncErrorHandler errorHandler, System.Action<DeliveryOrdersBrdDataLoadingResponse> resultHandler)
        {
            getAllDeliveryOrdersBrdDataCaller.CallAsync(new object[] { request }, resultHandler, errorHandler, null);
        }

        public Task<DeliveryOrdersBrdDataLoadingResponse> GetAllDeliveryOrdersBrdData(DeliveryOrdersBrdDataLoadingRequest request, object asyncState)
        {
            return getAllDeliveryOrdersBrdDataCaller.Call<DeliveryOrdersBrdDataLoadingResponse>(new object[] { request }, asyncState);
        }
    }
}
