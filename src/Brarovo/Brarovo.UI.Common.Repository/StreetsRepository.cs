using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace Brarovo.UI.Common.Repository
{
    /// <summary>
    /// Улицы адресов гостей из кэша сущностей сервера
    /// </summary>
    public class StreetsRepository
    {
        public static readonly StreetsRepository Instance = new StreetsRepository();

        private StreetsRepository()
        {
        }

        /// <summary>Неудалённые улицы по Id</summary>
        public Dictionary<Guid, Street> Data
        {
            get { return EntityManager.INSTANCE.GetAllNotDeleted<Street>().ToDictionary(street => street.Id); }
        }
    }
}
