using System;
using System.Collections.Generic;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "franchise": группы связи франшизы и проверка связи с ними
    /// </summary>
    public class FranchiseService
    {
        private readonly RemoteMethodCaller createOrUpdateConnectionGroupCaller;

        private readonly RemoteMethodCaller deleteOrRestoreConnectionGroupCaller;

        private readonly RemoteMethodCaller pingCaller;

        private readonly RemoteMethodCaller getPingMessagesCaller;

        internal FranchiseService()
        {
            createOrUpdateConnectionGroupCaller = new RemoteMethodCaller("franchise", "createOrUpdateConnectionGroup");
            createOrUpdateConnectionGroupCaller.AddArg("connectionGroup", typeof(ByValue<ConnectionGroup>));
            deleteOrRestoreConnectionGroupCaller = new RemoteMethodCaller("franchise", "deleteOrRestoreConnectionGroup");
            deleteOrRestoreConnectionGroupCaller.AddArg("connectionGroupId", typeof(Guid));
            deleteOrRestoreConnectionGroupCaller.AddArg("delete", typeof(bool));
            pingCaller = new RemoteMethodCaller("franchise", "ping");
            pingCaller.AddArg("connectionGroupId", typeof(Guid));
            getPingMessagesCaller = new RemoteMethodCaller("franchise", "getPingMessages");
            getPingMessagesCaller.AddArg("dateFrom", typeof(DateTime));
            getPingMessagesCaller.AddArg("dateTo", typeof(DateTime));
        }

        /// <summary>
        /// Создать группу или изменить группу с тем же Id; возвращает сохранённую группу
        /// </summary>
        public IServiceMethodCall<ConnectionGroup> CreateOrUpdateConnectionGroup(ByValue<ConnectionGroup> connectionGroup)
        {
            return createOrUpdateConnectionGroupCaller.CreateCall<ConnectionGroup>(connectionGroup);
        }

        /// <summary>
        /// Удалить (delete = true) или восстановить группу
        /// </summary>
        public IServiceMethodCall<object> DeleteOrRestoreConnectionGroup(Guid connectionGroupId, bool delete)
        {
            return deleteOrRestoreConnectionGroupCaller.CreateCall<object>(connectionGroupId, delete);
        }

        /// <summary>
        /// Отправить подразделениям группы сообщение проверки связи
        /// </summary>
        public IServiceMethodCall<object> Ping(Guid connectionGroupId)
        {
            return pingCaller.CreateCall<object>(connectionGroupId);
        }

        /// <summary>
        /// Сообщения проверки связи за период (даты включительно): запросы и ответы на них
        /// </summary>
        public IServiceMethodCall<List<PingMessageRecord>> GetPingMessages(DateTime dateFrom, DateTime dateTo)
        {
            return getPingMessagesCaller.CreateCall<List<PingMessageRecord>>(dateFrom, dateTo);
        }
    }
}
