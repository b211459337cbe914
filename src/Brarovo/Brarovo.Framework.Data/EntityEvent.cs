/*
 * Immutable record of one server-side change, pairing the changed cached entity with whether it
 * was inserted, updated or deleted.
 */
namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Изменение сущности, которое сервер рассылает клиентам
    /// </summary>
    public class EntityEvent
    {
        private CachedEntity entity;

        private EntityEventType eventType;

        /// <summary>
        /// Leaves entity null and event type at its zero value, INSERT.
        /// </summary>
        private EntityEvent()
        {
        }

        public EntityEvent(CachedEntity entity, EntityEventType eventType)
        {
            this.entity = entity;
            this.eventType = eventType;
        }

        public CachedEntity Entity
        {
            get { return entity; }
        }

        public EntityEventType EventType
        {
            get { return eventType; }
        }
    }
}
