using System.Windows.Forms;
using Brarovo.UI.Common.Repository;

namespace Brarovo.UI.Common.Franchise
{
    /// <summary>
    /// Настройки франшизы на сервере
    /// </summary>
    public static class FranchiseSettings
    {
        /// <summary>Свойство сервера, которое включает репликацию (обмен с группами связи)</summary>
        public const string EnableReplicationProperty = "enable-replication";

        /// <summary>
        /// На сервере включена репликация, без которой группы связи франшизы не работают
        /// </summary>
        public static bool IsFranchiseEnabled(bool useCache, Control owner)
        {
            string value;
            bool enabled;
            return ServerPropertiesRepository.Instance.TryGetServerPropertyWithReCache(EnableReplicationProperty, out value, useCache, owner)
                   && bool.TryParse(value, out enabled) && enabled;
        }
    }
}
