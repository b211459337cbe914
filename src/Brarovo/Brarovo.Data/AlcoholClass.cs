using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Вид алкогольной продукции
    /// </summary>
    [DataClass("AlcoholClass")]
    public class AlcoholClass : CachedEntity
    {
        private LocalizableValue name;

        private string code;

        private string description;

        protected AlcoholClass()
        {
        }

        public AlcoholClass(Guid id, string name)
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

        /// <summary>Код вида</summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Описание</summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
