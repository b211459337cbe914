using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Концепция заведения
    /// </summary>
    [DataClass("Conception")]
    public class Conception : CachedEntity
    {
        private LocalizableValue name;

        protected Conception()
        {
        }

        public Conception(Guid id, string name)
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

        /// <summary>Код</summary>
        public string Code { get; set; }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
