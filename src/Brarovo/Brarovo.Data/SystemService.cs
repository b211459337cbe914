using System;
using System.Collections.Generic;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "system": журнал системных событий
    /// </summary>
    public class SystemService
    {
        private readonly RemoteMethodCaller getSystemEventsCaller;

        internal SystemService()
        {
            getSystemEventsCaller = new RemoteMethodCaller("system", "getSystemEvents");
            getSystemEventsCaller.AddArg("dateFrom", typeof(DateTime));
            getSystemEventsCaller.AddArg("dateTo", typeof(DateTime));
        }

        /// <summary>
        /// Системные события с датой в периоде (границы включительно)
        /// </summary>
        public IServiceMethodCall<List<SystemEvent>> GetSystemEvents(DateTime dateFrom, DateTime dateTo)
        {
            return getSystemEventsCaller.CreateCall<List<SystemEvent>>(dateFrom, dateTo);
        }
    }
}
