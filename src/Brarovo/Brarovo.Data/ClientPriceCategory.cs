using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Ценовая категория клиентов
    /// </summary>
    [DataClass("ClientPriceCategory")]
    public class ClientPriceCategory : CachedEntity
    {
        private LocalizableValue name;

        private string code;

        private bool assignableManually;

        protected ClientPriceCategory()
        {
        }

        public ClientPriceCategory(Guid id, string name)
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

        /// <summary>Назначается клиенту вручную</summary>
        public bool AssignableManually
        {
            get { return assignableManually; }
            set { assignableManually = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
