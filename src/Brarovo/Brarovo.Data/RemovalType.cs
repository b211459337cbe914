using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип удаления (списания) блюд
    /// </summary>
    [DataClass("RemovalType")]
    public class RemovalType : CachedEntity
    {
        private LocalizableValue name;

        private bool writeoff;

        private bool manual;

        public RemovalType()
        {
        }

        public RemovalType(Guid id, string name)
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

        /// <summary>Удаление со списанием продуктов</summary>
        public bool Writeoff
        {
            get { return writeoff; }
            set { writeoff = value; }
        }

        /// <summary>Тип только для ручного удаления блюд</summary>
        public bool Manual
        {
            get { return manual; }
            set { manual = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
