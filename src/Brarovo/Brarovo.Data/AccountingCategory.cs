using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Бухгалтерская категория продуктов
    /// </summary>
    [DataClass("AccountingCategory")]
    public class AccountingCategory : CachedEntity
    {
        private LocalizableValue name;

        private string code;

        private bool system;

        protected AccountingCategory()
        {
        }

        public AccountingCategory(Guid id, string name)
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
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Системная категория (не редактируется пользователем)</summary>
        public bool System
        {
            get { return system; }
            set { system = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
