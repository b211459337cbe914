using Brarovo.BackApi.Core;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Базовая вкладка BackOffice: то же, что <see cref="PluginTabPageBase"/> для собственных вкладок продукта
    /// </summary>
    public abstract class BaseTabPage : PluginTabPageBase
    {
        protected BaseTabPage(string tabBaseName)
            : base(tabBaseName)
        {
        }

        protected BaseTabPage(string tabBaseName, int? tabHelpIndex)
            : base(tabBaseName, tabHelpIndex)
        {
        }
    }
}
