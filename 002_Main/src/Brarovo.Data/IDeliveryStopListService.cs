/*
 * Client contract for the parameterless ClearAllStopLists operation, offered as a call object, a
 * callback or a Task.
 */
using System.Threading.Tasks;
using Brarovo.Framework.Rpc;

namespace Brarovo.Data
{
    public interface IDeliveryStopListService
    {
        IServiceMethodCall<object> ClearAllStopLists();

        void ClearAllStopLists(AsyncErrorHandler errorHandler, System.Action resultHandler);

        Task<object> ClearAllStopLists(object asyncState);
    }
}
