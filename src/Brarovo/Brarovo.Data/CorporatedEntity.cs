using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Элемент структуры корпорации (корпорация, юридическое лицо)
    /// </summary>
    [DataClass("CorporatedEntity")]
    public class CorporatedEntity : CachedEntity
    {
        private LocalizableValue name;

        protected CorporatedEntity()
        {
        }

        public CorporatedEntity(Guid id, string name)
            : base(id)
        {
            this.name = new LocalizableValue(name);
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
        }

        /// <summary>Описание</summary>
        public string Description { get; set; }

        /// <summary>Вышестоящий элемент структуры (для юридического лица - корпорация; null - корень)</summary>
        public CorporatedEntity Parent { get; set; }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
