using System;
using Brarovo.Framework.Data;

namespace Brarovo.Framework.Common.XmlSerialization.DeserializationContexts
{
    /// <summary>
    /// Контекст чтения объектов <see cref="Serializer"/>: сущности, записанные ссылкой, берутся из источника сущностей
    /// </summary>
    public class SimpleDeserializationContext
    {
        private readonly IEntitiesProvider entitiesProvider;

        /// <param name="entitiesProvider">источник сущностей</param>
        /// <param name="skipMissingEntities">сущность, которой нет в источнике, читается как null (иначе ошибка)</param>
        public SimpleDeserializationContext(IEntitiesProvider entitiesProvider, bool skipMissingEntities)
        {
            this.entitiesProvider = entitiesProvider;
            SkipMissingEntities = skipMissingEntities;
        }

        public bool SkipMissingEntities { get; private set; }

        /// <summary>
        /// Сущность типа type с этим Id из источника
        /// </summary>
        internal object GetEntity(Type type, Guid id)
        {
            var entity = entitiesProvider.Get(id);
            if (type.IsInstanceOfType(entity))
            {
                return entity;
            }
            if (SkipMissingEntities)
            {
                return null;
            }
            throw new BrarovoException(string.Format("Entity {0} {1} not found", type.FullName, id));
        }
    }
}
