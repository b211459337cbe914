using System;
using System.IO;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Кэш сущностей бэк-офиса предприятия; <see cref="CacheFilePath"/> - файл, в котором программа держит кэш между
    /// запусками. Очистка кэша удаляет этот файл, и после перезапуска программа заново получает все сущности с сервера.
    /// </summary>
    public class RMSEntityManager : EntityManager
    {
        /// <summary>Файл кэша сущностей пользователя</summary>
        public string CacheFilePath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Brarovo", "entities.cache");
            }
        }
    }
}
