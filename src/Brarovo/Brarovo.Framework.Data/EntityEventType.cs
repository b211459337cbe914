namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Вид изменения сущности на сервере
    /// </summary>
    public enum EntityEventType
    {
        INSERT,
        UPDATE,
        DELETE
    }
}
