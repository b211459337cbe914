using Brarovo.BackApi.Core;
using Brarovo.BackApi.Core.Plugin;

namespace Brarovo.Framework.Plugin
{
    /// <summary>
    /// Адаптер плагина с собственной страничкой навигационной панели BackOffice
    /// </summary>
    public interface INavBarPluginAdapter : IPluginAdapter
    {
        /// <summary>
        /// Группа-страница навигационной панели
        /// </summary>
        MenuGroup MenuGroup { get; }
    }
}
