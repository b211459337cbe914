using System;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Источник сущностей по Id: из него сериализатор берёт сущности, записанные ссылкой
    /// </summary>
    public interface IEntitiesProvider
    {
        /// <summary>
        /// Сущность с этим Id или null
        /// </summary>
        object Get(Guid id);
    }
}
