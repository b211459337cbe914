/*
 * Exposes one remote method, which loads a customer's order history by an optional customer id, in
 * three calling styles. All three go through the same RemoteMethodCaller built in the constructor:
 * a call object from CreateCall, a result and error callback pair through CallAsync, or a Task
 * through Call with an async state.
 */
using System;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    internal class CustomerOrdersHistoryService: ICustomerOrdersHistoryService
    {
        readonly RemoteMethodCaller loadCustomerOrdersHistoryCaller;
        
        internal CustomerOrdersHistoryService()
        {
            loadCustomerOrdersHistoryCaller = new RemoteMethodCaller("customerOrdersHistory", "loadCustomerOrdersHistory");
            // The one registered argument matches the single value each overload passes in the
            // same position, and a null id is passed through unchanged.
            loadCustomerOrdersHistoryCaller.AddArg("customerId", typeof(Guid?));
        }
        
        public IServiceMethodCall<CustomerOrdersHistoryResult> LoadCustomerOrdersHistory(Guid? customerId)
        {
            return loadCustomerOrdersHistoryCaller.CreateCall<CustomerOrdersHistoryResult>(customerId);
        }
        
        public void LoadCustomerOrdersHistory(Guid? customerId, AsyncErrorHandler errorHandler, Action<CustomerOrdersHistoryResult> resultHandler)
        {
            loadCustomerOrdersHistoryCaller.CallAsync(new object[] { customerId }, resultHandler, errorHandler, null);
        }

        public Task<CustomerOrdersHistoryResult> LoadCustomerOrdersHistory(Guid? customerId, object asyncState)
        {
            return loadCustomerOrdersHistoryCaller.Call<CustomerOrdersHistoryResult>(new object[] { customerId }, asyncState);
        }
    }
}
