/*
 * Declares the client contract for delivery order drafts: deleting the drafts of one order, and
 * loading drafts for one order or for a collection of orders. Each operation appears three times:
 * as a call object, as an error and result handler pair, and as a Task taking an async state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;

namespace Brarovo.Data
{
    public interface IDeliveryOrdersDraftService
    {
        IServiceMethodCall<ICollection<Guid>> DeleteDeliveryOrderDrafts(Guid? deliveryOrderId);
        IServiceMethodCall<ICollection<DeliveryOrderDraft>> LoadDeliveryOrderDraft(Guid? deliveryOrderId);
        /// <summary>
        /// Unlike the two methods above, this one takes a collection of order ids rather than a
        /// single nullable id.
        /// </summary>
        IServiceMethodCall<ICollection<DeliveryOrderDraft>> LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds);
        
        void DeleteDeliveryOrderDrafts(Guid? deliveryOrderId, AsyncErrorHandler errorHandler, Action<ICollection<Guid>> resultHandler);
        void LoadDeliveryOrderDraft(Guid? deliveryOrderId, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrderDraft>> resultHandler);
        void LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds, AsyncErrorHandler errorHandler, Action<ICollection<DeliveryOrderDraft>> resultHandler);
        
        Task<ICollection<Guid>> DeleteDeliveryOrderDrafts(Guid? deliveryOrderId, object asyncState);
        Task<ICollection<DeliveryOrderDraft>> LoadDeliveryOrderDraft(Guid? deliveryOrderId, object asyncState);
        Task<ICollection<DeliveryOrderDraft>> LoadDeliveryOrdersDraft(ICollection<Guid> deliveryOrderIds, object asyncState);
    }
}
