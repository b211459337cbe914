using System;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Склад
    /// </summary>
    [DataClass("Store")]
    public class Store : NamedEntity, INamed
    {
        private string code;

        private DepartmentEntity departmentEntity;

        protected Store()
        {
        }

        public Store(Guid id, string name, string code, DepartmentEntity departmentEntity)
            : base(id, name)
        {
            this.code = code;
            this.departmentEntity = departmentEntity;
        }

        /// <summary>Код</summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Подразделение склада</summary>
        public DepartmentEntity DepartmentEntity
        {
            get { return departmentEntity; }
            set { departmentEntity = value; }
        }

        /// <summary>Подразделение, к которому относится склад</summary>
        public DepartmentEntity GetDepartmentEntity()
        {
            return departmentEntity;
        }

        /// <summary>Торговое предприятие склада (склады не вложены в группы, это и есть его подразделение)</summary>
        public DepartmentEntity GetDepartment()
        {
            return departmentEntity;
        }

        /// <summary>Юридическое лицо подразделения склада</summary>
        public JurPerson GetJurPerson()
        {
            return departmentEntity.GetJurPerson();
        }

        /// <summary>Описание</summary>
        public string Description { get; set; }

        /// <summary>Поставщик, который представляет склад (внутренний поставщик)</summary>
        public User RepresentativeSupplier { get; set; }
    }
}
