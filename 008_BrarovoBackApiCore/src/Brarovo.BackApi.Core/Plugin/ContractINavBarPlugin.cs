/*
 * Code Contracts class for INavBarPlugin, declaring SetAdapter as abstract.
 */
using System.Diagnostics.Contracts;

namespace Brarovo.BackApi.Core.Plugin
{
    [ContractClassFor(typeof(INavBarPlugin))]
    abstract class ContractINavBarPlugin : IPlugin
    {
        public abstract void SetAdapter(IPluginAdapter adapter);
    }
}
