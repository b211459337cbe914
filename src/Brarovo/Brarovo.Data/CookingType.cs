using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип приготовления блюда
    /// </summary>
    [DataClass("CookingType")]
    public class CookingType : CachedEntity
    {
        private LocalizableValue name;

        private bool def;

        protected CookingType()
        {
        }

        public CookingType(Guid id, string name)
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
            get { return name == null ? null : name.Local; }
            set { name = new LocalizableValue(value); }
        }

        /// <summary>Тип по умолчанию</summary>
        public bool Def
        {
            get { return def; }
            set { def = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
