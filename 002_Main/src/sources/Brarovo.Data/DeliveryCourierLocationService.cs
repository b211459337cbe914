/*
 * Wraps three remote methods of the courier location service: demo info with no arguments,
 * locations of all online couriers taking a string-to-flag dictionary, and one courier's locations
 * for a day. The constructor builds one RemoteMethodCaller per method and registers its arguments.
 * Every public method then only hands its values to that caller, so each operation is offered
 * three ways: a call object from CreateCall, CallAsync with a result handler and an error handler,
 * or Call returning a Task that carries an async state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    internal class DeliveryCourierLocationService: IDeliveryCourierLocationService
    {
        readonly RemoteMethodCaller getCouriersDemoInfoCaller;
        readonly RemoteMethodCaller loadAllOnlineCourierLocationsCaller;
        readonly RemoteMethodCaller loadCourierLocationsDailyCaller;
        
        internal DeliveryCourierLocationService()
        {
            getCouriersDemoInfoCaller = new RemoteMethodCaller("deliveryCourierLocation", "getCouriersDemoInfo");
            loadAllOnlineCourierLocationsCaller = new RemoteMethodCaller("deliveryCourierLocation", "loadAllOnlineCourierLocations");
            // The argument names and types registered here line up by position with the object
            // arrays that the methods below pass, so adding or reordering an argument means
            // changing both places.
            loadAllOnlineCourierLocationsCaller.AddArg("courier", typeof(Dictionary<string, bool>));
            loadCourierLocationsDailyCaller = new RemoteMethodCaller("deliveryCourierLocation", "loadCourierLocationsDaily");
            // Two arguments, courier then date, are registered in the order the daily-location
            // overloads pass them; the nullable date is passed through as is.
            loadCourierLocationsDailyCaller.AddArg("courier", typeof(User));
            loadCourierLocationsDailyCaller.AddArg("date", typeof(DateTime?));
        }
        
        public IServiceMethodCall<DeliveryCourierDemoInfo> GetCouriersDemoInfo()
        {
            return getCouriersDemoInfoCaller.CreateCall<DeliveryCourierDemoInfo>();
        }
        
        public IServiceMethodCall<List<DeliveryCourierLocationsPackage>> LoadAllOnlineCourierLocations(Dictionary<string, bool> courier)
        {
            return loadAllOnlineCourierLocationsCaller.CreateCall<List<DeliveryCourierLocationsPackage>>(courier);
        }
        
        public IServiceMethodCall<List<DeliveryCourierLocation>> LoadCourierLocationsDaily(User courier, DateTime? date)
        {
            return loadCourierLocationsDailyCaller.CreateCall<List<DeliveryCourierLocation>>(courier, date);
        }
        
        public void GetCouriersDemoInfo(AsyncErrorHandler errorHandler, Action<DeliveryCourierDemoInfo> resultHandler)
        {
            // A method without arguments still passes an empty array. The trailing null fills the
            // fourth CallAsync parameter, which every callback overload here leaves null.
            getCouriersDemoInfoCaller.CallAsync(new object[0], resultHandler, errorHandler, null);
        }
        
        public void LoadAllOnlineCourierLocations(Dictionary<string, bool> courier, AsyncErrorHandler errorHandler, Action<List<DeliveryCourierLocationsPackage>> resultHandler)
        {
            loadAllOnlineCourierLocationsCaller.CallAsync(new object[] { courier }, resultHandler, errorHandler, null);
        }
        
        public void LoadCourierLocationsDaily(User courier, DateTime? date, AsyncErrorHandler errorHandler, Action<List<DeliveryCourierLocation>> resultHandler)
        {
            loadCourierLocationsDailyCaller.CallAsync(new object[] { courier, date }, resultHandler, errorHandler, null);
        }

        public Task<DeliveryCourierDemoInfo> GetCouriersDemoInfo(object asyncState)
        {
            return getCouriersDemoInfoCaller.Call<DeliveryCourierDemoInfo>(new object[0], asyncState);
        }

        public Task<List<DeliveryCourierLocationsPackage>> LoadAllOnlineCourierLocations(Dictionary<string, bool> courier, object asyncState)
        {
            return loadAllOnlineCourierLocationsCaller.Call<List<DeliveryCourierLocationsPackage>>(new object[] { courier }, asyncState);
        }

        public Task<List<DeliveryCourierLocation>> LoadCourierLocationsDaily(User courier, DateTime? date, object asyncState)
        {
            return loadCourierLocationsDailyCaller.Call<List<DeliveryCourierLocation>>(new object[] { courier, date }, asyncState);
        }
    }
}
