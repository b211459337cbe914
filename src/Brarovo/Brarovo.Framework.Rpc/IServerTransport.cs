using System;
using Brarovo.Framework.Common;

namespace Brarovo.Framework.Rpc
{
    /// <summary>
    /// Связь клиента с сервером: через неё идут все вызовы методов сервисов и события сущностей.
    /// Тексты - XML <see cref="Brarovo.Framework.Common.XmlSerialization.Serializer"/>.
    /// </summary>
    public interface IServerTransport
    {
        /// <summary>
        /// Вызвать метод сервиса. request - аргументы (словарь имя -> значение), ответ - результат.
        /// Ошибку сервера передаёт как <see cref="ServerException"/>.
        /// </summary>
        string Invoke(string service, string method, string request);

        /// <summary>
        /// Сервер сообщает об изменении сущности (<see cref="Brarovo.Framework.Data.EntityEvent"/>)
        /// </summary>
        event EventHandler<EventArgs<string>> EntityEvent;
    }
}
