using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Подразделение (торговое предприятие)
    /// </summary>
    [DataClass("DepartmentEntity")]
    public class DepartmentEntity : NamedEntity, INamed
    {
        /// <summary>Подпись "все подразделения" (когда выбраны все подразделения корпорации)</summary>
        public static readonly string ALL_DEPARTMENT_ENTITIES = "Все подразделения";

        private JurPerson jurPerson;

        private string address;

        private string accountingReasonCode;

        private CorporatedEntity parent;

        protected DepartmentEntity()
        {
        }

        public DepartmentEntity(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Юридическое лицо, к которому относится подразделение</summary>
        public JurPerson JurPerson
        {
            get { return jurPerson; }
            set { jurPerson = value; }
        }

        /// <summary>Адрес</summary>
        public string Address
        {
            get { return address; }
            set { address = value; }
        }

        /// <summary>КПП</summary>
        public string AccountingReasonCode
        {
            get { return accountingReasonCode; }
            set { accountingReasonCode = value; }
        }

        /// <summary>Элемент структуры корпорации, в который входит подразделение (null - корень)</summary>
        public CorporatedEntity Parent
        {
            get { return parent; }
            set { parent = value; }
        }

        /// <summary>Юридическое лицо подразделения (пустое, если не задано)</summary>
        public JurPerson GetJurPerson()
        {
            return jurPerson ?? new JurPerson();
        }

        /// <summary>Неудалённые склады подразделения</summary>
        public IEnumerable<Store> GetDepartmentStoresByHierarchy()
        {
            return EntityManager.INSTANCE.GetAllNotDeleted<Store>().Where(store => Equals(store.GetDepartmentEntity(), this)).ToList();
        }

        /// <summary>Описание</summary>
        public string Description { get; set; }

        /// <summary>Регистрационный номер</summary>
        public string RegistrationNumber { get; set; }
    }
}
