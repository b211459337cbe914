using System.Collections.Generic;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Framework.Rpc
{
    /// <summary>
    /// Подключение клиента к серверу: запуск программы подключает связь один раз при старте
    /// </summary>
    public static class ServerConnection
    {
        private static IServerTransport transport;

        /// <summary>
        /// Связь, через которую идут вызовы сервисов
        /// </summary>
        public static IServerTransport Transport
        {
            get
            {
                if (transport == null)
                {
                    throw new BrarovoException("Not connected to the server");
                }
                return transport;
            }
        }

        /// <summary>
        /// Подключиться: события сущностей сервера обновляют кэш <see cref="EntityManager"/>, кэш заполняется
        /// сущностями сервера (сервис entities, метод loadAll)
        /// </summary>
        public static void Connect(IServerTransport serverTransport)
        {
            if (transport != null)
            {
                transport.EntityEvent -= OnEntityEvent;
            }
            transport = serverTransport;
            transport.EntityEvent += OnEntityEvent;
            EntityManager.INSTANCE.Load(new RemoteMethodCaller("entities", "loadAll").CreateCall<List<CachedEntity>>().CallSync());
        }

        private static void OnEntityEvent(object sender, EventArgs<string> e)
        {
            EntityManager.INSTANCE.Apply(Serializer.Deserialize<EntityEvent>(e.Value, false));
        }
    }
}
