using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Группа связи франшизы: подразделения, которые обмениваются данными с другой сетью. Внешняя группа
    /// (<see cref="Outer"/>) создана на сервере другой сети и здесь не меняется. Поставщики-представители - те
    /// поставщики, через которых идут документы с этой группой.
    /// </summary>
    [DataClass("ConnectionGroup")]
    public class ConnectionGroup : CachedEntity
    {
        private string name;

        private bool outer;

        private ISet<Department> departments = new HashSet<Department>();

        private List<User> representativeSuppliers;

        protected ConnectionGroup()
        {
        }

        public ConnectionGroup(Guid id, string name)
            : base(id)
        {
            this.name = name;
        }

        /// <summary>Название</summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Группа создана на сервере другой сети</summary>
        public bool Outer
        {
            get { return outer; }
            set { outer = value; }
        }

        /// <summary>Подразделения группы</summary>
        public ISet<Department> Departments
        {
            get { return departments; }
            set { departments = value; }
        }

        /// <summary>Поставщики-представители группы</summary>
        public List<User> RepresentativeSuppliers
        {
            get { return representativeSuppliers; }
            set { representativeSuppliers = value; }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
