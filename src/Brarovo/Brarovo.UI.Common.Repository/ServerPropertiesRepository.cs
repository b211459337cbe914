using System.Collections.Generic;
using System.Windows.Forms;
using Brarovo.Data;

namespace Brarovo.UI.Common.Repository
{
    /// <summary>
    /// Свойства сервера, прочитанные клиентом (значение держится до следующего чтения с сервера)
    /// </summary>
    public class ServerPropertiesRepository
    {
        public static readonly ServerPropertiesRepository Instance = new ServerPropertiesRepository();

        private readonly Dictionary<string, string> properties = new Dictionary<string, string>();

        private ServerPropertiesRepository()
        {
        }

        /// <summary>
        /// Значение свойства сервера: из уже прочитанных, если useCache и оно читалось, иначе заново с сервера
        /// (с окном ожидания над owner). False - свойство не задано на сервере или вызов не выполнен.
        /// </summary>
        public bool TryGetServerPropertyWithReCache(string name, out string value, bool useCache, Control owner)
        {
            lock (properties)
            {
                if (useCache && properties.TryGetValue(name, out value))
                {
                    return true;
                }
            }
            var call = new AsyncCallHelper<string>(owner);
            if (!call.Call(ServiceClientFactory.BrarovoSetupService.GetServerProperty(name)) || call.Value == null)
            {
                value = null;
                return false;
            }
            value = call.Value;
            lock (properties)
            {
                properties[name] = value;
            }
            return true;
        }
    }
}
