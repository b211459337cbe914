namespace Brarovo.Framework.Common.XmlSerialization.SerializationContexts
{
    /// <summary>
    /// Контекст записи объектов <see cref="Serializer"/>: сущности кэша (CachedEntity) пишутся либо ссылкой
    /// (тип и Id; при чтении берётся сущность из кэша), либо полями, как прочие объекты
    /// </summary>
    public class DefaultSerializationContext
    {
        public DefaultSerializationContext(bool entitiesByReference)
        {
            EntitiesByReference = entitiesByReference;
        }

        /// <summary>
        /// Писать сущности кэша ссылкой
        /// </summary>
        public bool EntitiesByReference { get; private set; }
    }
}
