/*
 * Plugin entry point that casts the host's adapter and stores it for the plugin's pages to use.
 */
using Brarovo.BackApi.Core.Plugin;

namespace Brarovo.Plugin.DiscountSystem
{
    public sealed class DiscountSystemPlugin : IPlugin
    {
		public void SetAdapter(IPluginAdapter adapter)
		{
			DiscountManagmentEngine.DiscountManager = (IDiscountSystemAdapter)adapter;
		}
    }
}
