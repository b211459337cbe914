using System;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сессия клиента на сервере, к которому он подключён: пользователь, от имени которого работает клиент.
    /// Сервер называет его один раз за подключение (сервис session, метод getCurrentUser).
    /// </summary>
    public class ServerSession
    {
        private static readonly object Sync = new object();

        private static ServerSession currentSession;

        private readonly IServerTransport transport;

        private readonly Guid userId;

        private ServerSession(IServerTransport transport, Guid userId)
        {
            this.transport = transport;
            this.userId = userId;
        }

        /// <summary>
        /// Сессия текущего подключения к серверу
        /// </summary>
        public static ServerSession CurrentSession
        {
            get
            {
                lock (Sync)
                {
                    var connection = ServerConnection.Transport;
                    if (currentSession == null || currentSession.transport != connection)
                    {
                        var user = new RemoteMethodCaller("session", "getCurrentUser").CreateCall<User>().CallSync();
                        currentSession = new ServerSession(connection, user.Id);
                    }
                    return currentSession;
                }
            }
        }

        /// <summary>
        /// Пользователь сессии (из кэша сущностей, с последними изменениями)
        /// </summary>
        public User GetCurrentUser()
        {
            return EntityManager.INSTANCE.Get<User>(userId);
        }
    }
}
