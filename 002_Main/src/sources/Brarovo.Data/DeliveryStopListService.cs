/*
 * Client for the parameterless clearAllStopLists method of the deliveryStopList service, exposed
 * as a call object, a callback and a Task.
 */
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    internal class DeliveryStopListService: IDeliveryStopListService
    {
        readonly RemoteMethodCaller clearAllStopListsCaller;
        
        internal DeliveryStopListService()
        {
            // No AddArg follows, so the overloads below pass an empty argument array.
            clearAllStopListsCaller = new RemoteMethodCaller("deliveryStopList", "clearAllStopLists");
        }
        
        public IServiceMethodCall<object> ClearAllStopLists()
        {
            return clearAllStopListsCaller.CreateCall<object>();
        }
        
        /// <summary>
        /// The result handler is a plain Action, so the untyped object result is not passed on.
        /// </summary>
        public void ClearAllStopLists(AsyncErrorHandler errorHandler, System.Action resultHandler)
        {
            clearAllStopListsCaller.CallAsync(new object[0], resultHandler, errorHandler, null);
        }

        public Task<object> ClearAllStopLists(object asyncState)
        {
            return clearAllStopListsCaller.Call<object>(new object[0], asyncState);
        }
    }
}
