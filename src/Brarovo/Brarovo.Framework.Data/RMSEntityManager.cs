using System;
using System.IO;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Кэш сущностей бэк-офиса предприятия; <see cref="CacheFilePath"/> - файл кэша, который удаляет очистка кэша. Этот
    /// клиент кэш в файл не пишет: все сущности приходят с сервера при каждом подключении.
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
