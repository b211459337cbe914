using System.Collections.Generic;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Подразделения (торговые предприятия) сети или предприятия из кэша сущностей сервера
    /// </summary>
    public class MultiDepartments
    {
        public static readonly MultiDepartments Instance = new MultiDepartments();

        private MultiDepartments()
        {
        }

        /// <summary>Неудалённые подразделения сети</summary>
        public IEnumerable<DepartmentEntity> ChainDepartments
        {
            get { return EntityManager.INSTANCE.GetAllNotDeleted<DepartmentEntity>(); }
        }

        /// <summary>Неудалённые торговые предприятия</summary>
        public IEnumerable<DepartmentEntity> NotDeletedDepartments
        {
            get { return EntityManager.INSTANCE.GetAllNotDeleted<Department>(); }
        }
    }
}
