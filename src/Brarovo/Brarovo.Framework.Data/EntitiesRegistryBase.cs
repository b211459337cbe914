using System;
using System.Collections.Generic;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Реестр типов, известных фреймворку по имени (типы сущностей и значений, которые приходят с сервера)
    /// </summary>
    public abstract class EntitiesRegistryBase
    {
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        /// <summary>
        /// Зарегистрировать тип под именем
        /// </summary>
        public static void AddType(Type type, string name)
        {
            lock (types)
            {
                types[name] = type;
            }
        }
    }
}
