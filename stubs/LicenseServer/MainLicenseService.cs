// Stand-in for the main licence service (the server behind IMainLicenseService, which can't be had). It holds no
// licence, so it refuses: every requested module is unlicensed and no connection id is valid. It answers and never
// throws, because the licence client treats a failed call as "server unreachable" and falls back to its local cache.
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.Licensing.Client;
using Brarovo.Licensing.Core;

namespace LicenseServer
{
    /// <summary>
    /// Главный сервис лицензий без лицензии: отказывает в любом подключении
    /// </summary>
    public sealed class MainLicenseService : IMainLicenseService
    {
        /// <summary>
        /// Отказ по первому запрошенному модулю (пустой запрос - отказ по модулю сервера)
        /// </summary>
        public GetConnectionsResponse GetConnections(IEnumerable<Pair<Guid, int>> connectionAndModuleIds)
        {
            var moduleId = connectionAndModuleIds.Select(p => p.Second).DefaultIfEmpty(ModuleId.Server).First();
            return new GetConnectionsResponse(GetConnectionsResponse.ResponseStatus.Unlicensed, moduleId);
        }

        /// <summary>
        /// Выданных подключений нет, освобождать нечего
        /// </summary>
        public void ReleaseConnections(params Guid[] connectionIds)
        {
        }

        /// <summary>
        /// Подключений сервис не выдаёт, поэтому ни одно не действительно
        /// </summary>
        public bool IsValidConnectionIdForModule(int moduleId, Guid connectionId)
        {
            return false;
        }
    }
}
