namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Обработчик изменения сущности кэша
    /// </summary>
    public delegate void EntityListener<in T>(T entity, EntityEventType eventType);
}
