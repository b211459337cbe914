using System;
using System.Collections.Generic;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Сущность, зависящая от других сущностей кэша
    /// </summary>
    public interface IWithDependents
    {
        /// <summary>
        /// Id -> ревизия сущностей, от которых зависит данная
        /// </summary>
        IDictionary<Guid, int> GetDependents();
    }
}
