using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Brarovo.Framework.Common.XmlSerialization;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Кэш сущностей сервера на клиенте. Заполняется при подключении к серверу и обновляется событиями
    /// сущностей, которые рассылает сервер; изменённая сущность обновляется на месте (тот же экземпляр).
    /// </summary>
    public class EntityManager : IEntitiesProvider
    {
        public static readonly EntityManager INSTANCE = new RMSEntityManager();

        /// <summary>
        /// Источник сущностей кэша: по нему сериализатор читает записанные ссылкой сущности
        /// </summary>
        public static IEntitiesProvider EntitiesProvider
        {
            get { return INSTANCE; }
        }

        private readonly object sync = new object();

        private readonly Dictionary<Guid, CachedEntity> entities = new Dictionary<Guid, CachedEntity>();

        /// <summary>
        /// Сущность кэша изменилась (после обновления кэша)
        /// </summary>
        public event EntityListener<CachedEntity> EntityChanged;

        public object Get(Guid id)
        {
            lock (sync)
            {
                CachedEntity entity;
                return entities.TryGetValue(id, out entity) ? entity : null;
            }
        }

        public T Get<T>(Guid id)
        {
            return (T)Get(id);
        }

        public ReadOnlyCollection<T> GetAll<T>()
        {
            lock (sync)
            {
                return entities.Values.OfType<T>().ToList().AsReadOnly();
            }
        }

        public ReadOnlyCollection<T> GetAllNotDeleted<T>()
        {
            lock (sync)
            {
                return entities.Values.Where(e => !e.Deleted).OfType<T>().ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Единственная сущность типа T (настройки сервера) или null, если сервер её не прислал
        /// </summary>
        public T GetSingleton<T>()
        {
            return GetAll<T>().FirstOrDefault();
        }

        public IEnumerable<T> GetAllNotDeleted<T>(Func<T, bool> predicate)
        {
            return GetAllNotDeleted<T>().Where(predicate);
        }

        /// <summary>
        /// Заменить содержимое кэша сущностями, загруженными с сервера
        /// </summary>
        public void Load(IEnumerable<CachedEntity> loaded)
        {
            lock (sync)
            {
                entities.Clear();
                foreach (var entity in loaded)
                {
                    entities[entity.Id] = entity;
                }
            }
        }

        /// <summary>
        /// Применить событие сервера: новая сущность добавляется, изменённая копируется в кэшированный
        /// экземпляр, удалённая убирается из кэша; затем подписчики получают кэшированный экземпляр.
        /// </summary>
        public void Apply(EntityEvent entityEvent)
        {
            CachedEntity entity;
            lock (sync)
            {
                CachedEntity cached;
                entities.TryGetValue(entityEvent.Entity.Id, out cached);
                if (entityEvent.EventType == EntityEventType.DELETE)
                {
                    entities.Remove(entityEvent.Entity.Id);
                    entity = cached ?? entityEvent.Entity;
                }
                else if (cached != null && cached.GetType() == entityEvent.Entity.GetType())
                {
                    Serializer.FieldsCopy(entityEvent.Entity, cached);
                    entity = cached;
                }
                else
                {
                    entities[entityEvent.Entity.Id] = entityEvent.Entity;
                    entity = entityEvent.Entity;
                }
            }
            var handler = EntityChanged;
            if (handler != null)
            {
                handler(entity, entityEvent.EventType);
            }
        }
    }
}
