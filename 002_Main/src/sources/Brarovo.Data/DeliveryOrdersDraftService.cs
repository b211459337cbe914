/*
 * Implements IDeliveryOrdersDraftService by forwarding to three remote methods of the
 * deliveryOrdersDraft service. The constructor creates one RemoteMethodCaller per method and
 * declares its single argument, and every public member hands its argument to the matching caller.
 * The three styles per operation differ only in how the result is delivered: CreateCall returns a
 * call object, CallAsync reports through the result and error handlers, and Call returns a Task
 * that carries the given async state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    internal class DeliveryOrdersDraftService : IDeliveryOrdersDraftService
    {
        /// <summary>
        /// There is one caller per remote method. Each is readonly and set in the constructor, so
        /// the same caller is reused for every request.
        /// </summary>
        readonly RemoteMethodCaller deleteDeliveryOrderDraftsCaller;
        readonly RemoteMethodCaller loadDeliveryOrderDraftCaller;
        readonly RemoteMethodCaller loadDeliveryOrdersDraftCaller;
        
        internal DeliveryOrdersDraftService()
        {
            deleteDeliveryOrderDraftsCaller = new RemoteMethodCaller("deliveryOrdersDraft", "deleteDeliveryOrderDrafts");
            // deleteDeliveryOrderDrafts and loadDeliveryOrderDraft both declare deliveryOrderId as
            // Guid?, matching the nullable parameter of the public methods.
            deleteDeliveryOrderDraftsCaller.AddArg("deliveryOrderId", typeof(Guid?));
            loadDeliveryOrderDraftCaller = new RemoteMethodCaller("deliveryOrdersDraft", "loadDeliveryOrderDraft");
            loadDeliveryOrderDraftCaller.AddArg("deliveryOrderId", typeof(Guid?));
            loadDeliveryOrdersDraftCaller = new RemoteMethodCaller("deliveryOrdersDraft", "loadDeliveryOrdersDraft");
            // The plural load declares an ICollection of Guid, which is passed as one argument and
            // not spread over several.
            loadDeliveryOrdersDraftCaller.AddArg("deliveryOrderIds", typeof(ICollection<Guid>));
        }
        

        public IServiceMethodCall<ICollection<Guid>> DeleteDeliveryOrderDrafts(Guid? deliveryOrderId) 
            => deleteDeliveryOrderDraftsCaller.CreateCall<ICollection<Guid>>(deliveryOrderId);
        
        public IServiceMethodCall<ICollection<DeliveryOrderDraft>> LoadDeliveryOrderDraft(Guid? deliveryOrderId) 
            => loadDeliveryOrderDraftCaller.CreateCall<ICollection<DeliveryOrderDraft>>(deliveryOrderId);
        
        public IServiceMethodCall<ICollection<DeliveryOrderDraft>> LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds) 
            => loadDeliveryOrdersDraftCaller.CreateCall<ICollection<DeliveryOrderDraft>>(deliveryOrderIds);
        
        /// <summary>
        /// Wraps the lone argument in a one-element array, which lines up with the single AddArg
        /// declared for this caller.
        /// </summary>
        public void DeleteDeliveryOrderDrafts(Guid? deliveryOrderId, AsyncErrorHandler errorHandler, Action<ICollection<Guid>> resultHandler) 
            => deleteDeliveryOrderDraftsCaller.CallAsync(new object[] { deliveryOrderId }, resultHandler, errorHandler, null);
        
        public void LoadDeliveryOrderDraft(Guid? deliveryOrderId, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrderDraft>> resultHandler) 
            => loadDeliveryOrderDraftCaller.CallAsync(new object[] { deliveryOrderId }, resultHandler, errorHandler, null);
        
        public void LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrderDraft>> resultHandler) 
            => loadDeliveryOrdersDraftCaller.CallAsync(new object[] { deliveryOrderIds }, resultHandler, errorHandler, null);
        
        /// <summary>
        /// asyncState goes to Call unchanged, together with the one-element argument array.
        /// </summary>
        public Task<ICollection<Guid>> DeleteDeliveryOrderDrafts(Guid? deliveryOrderId, object asyncState) 
            => deleteDeliveryOrderDraftsCaller.Call<ICollection<Guid>>(new object[] { deliveryOrderId }, asyncState);
        
        public Task<ICollection<DeliveryOrderDraft>> LoadDeliveryOrderDraft(Guid? deliveryOrderId, object asyncState) 
            => loadDeliveryOrderDraftCaller.Call<ICollection<DeliveryOrderDraft>>(new object[] { deliveryOrderId }, asyncState);
        
        public Task<ICollection<DeliveryOrderDraft>> LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds, object asyncState) 
            => loadDeliveryOrdersDraftCaller.Call<ICollection<DeliveryOrderDraft>>(new object[] { deliveryOrderIds }, asyncState);
    }
}
