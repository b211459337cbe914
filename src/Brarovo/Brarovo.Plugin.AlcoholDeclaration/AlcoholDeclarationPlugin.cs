using Brarovo.BackApi.Core.Plugin;

namespace Brarovo.Plugin.AlcoholDeclaration
{
    /// <summary>
    /// Плагин алкогольной декларации. Его страницы в навигационную панель BackOffice выставляет адаптер
    /// <c>Brarovo.PluginAdapter.AlcoholDeclaration.AlcoholDeclarationAdapter</c>
    /// </summary>
    public class AlcoholDeclarationPlugin : IPlugin
    {
        /// <summary>
        /// Адаптер, переданный BackOffice (null, если подходящего адаптера нет)
        /// </summary>
        public IPluginAdapter Adapter { get; private set; }

        public void SetAdapter(IPluginAdapter adapter)
        {
            Adapter = adapter;
        }
    }
}
