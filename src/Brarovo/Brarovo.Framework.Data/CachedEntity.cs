using System;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Сущность сервера, которую клиент держит в кэше <see cref="EntityManager"/>.
    /// Сущности равны, если у них один тип и один Id.
    /// </summary>
    public abstract class CachedEntity
    {
        private Guid id;

        private int revision;

        private bool deleted;

        protected CachedEntity()
        {
        }

        protected CachedEntity(Guid id)
        {
            this.id = id;
        }

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// Ревизия сущности: сервер увеличивает её при каждом изменении
        /// </summary>
        public int Revision
        {
            get { return revision; }
            set { revision = value; }
        }

        /// <summary>
        /// Сущность удалена (остаётся в кэше помеченной)
        /// </summary>
        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }

        public override bool Equals(object obj)
        {
            var other = obj as CachedEntity;
            return other != null && other.GetType() == GetType() && other.id == id;
        }

        public override int GetHashCode()
        {
            return id.GetHashCode();
        }
    }
}
