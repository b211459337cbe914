using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Пользователь (сотрудник)
    /// </summary>
    [DataClass("User")]
    public class User : CachedEntity
    {
        private LocalizableValue name;

        private string company;

        private string taxpayerIdNumber;

        private string address;

        private Store representedStore;

        protected User()
        {
        }

        public User(Guid id, string name)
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

        /// <summary>Организация (для контрагента - юридического лица)</summary>
        public string Company
        {
            get { return company; }
            set { company = value; }
        }

        /// <summary>ИНН</summary>
        public string TaxpayerIdNumber
        {
            get { return taxpayerIdNumber; }
            set { taxpayerIdNumber = value; }
        }

        /// <summary>Адрес</summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>Склад, который представляет пользователь (внутренний поставщик); null - никакой</summary>
        public Store RepresentedStore
        {
            get { return representedStore; }
            set { representedStore = value; }
        }

        /// <summary>
        /// Склад, который представляет пользователь; false, если он не представляет склад
        /// </summary>
        public bool TryGetRepresentedStore(out Store store)
        {
            store = representedStore;
            return store != null;
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
