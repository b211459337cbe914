using System.Diagnostics.Contracts;

namespace Brarovo.BackApi.Core.Plugin
{
    /// <summary>
    /// Плагин с собственной страничкой навигационной панели BackOffice
    /// </summary>
    [ContractClass(typeof(ContractINavBarPlugin))]
    public interface INavBarPlugin: IPlugin
    {
        /// <summary>
        /// Группа-страница навигационной панели
        /// </summary>
        MenuGroup MenuGroup { get; }
    }
}
