/*
 * Abstract base for cached server entities identified by id and carrying one localizable name,
 * which ToString reports in the current language.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Сущность сервера с локализуемым названием
    /// </summary>
    public abstract class NamedEntity : CachedEntity
    {
        private LocalizableValue name;

        protected NamedEntity()
        {
        }

        protected NamedEntity(Guid id, string name)
            : base(id)
        {
            this.name = new LocalizableValue(name);
        }

        /// <summary>Название</summary>
        public LocalizableValue Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            // Null until a name is set, for example after the parameterless constructor.
            get { return name == null ? null : name.Local; }
            // Replaces the whole LocalizableValue with a new one built from the string.
            set { name = new LocalizableValue(value); }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
