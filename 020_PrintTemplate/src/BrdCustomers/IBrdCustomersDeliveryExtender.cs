/*
 * Declares a plugin contract that supplies one PluginAction for the delivery tab's customer list,
 * registered by identifier, short description, version and long description.
 */
using JetBrains.Annotations;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.PluginInterfaces.PluginsAction;

namespace Brarovo.PluginInterfaces.BrdCustomers
{
  [BrarovoPluginInterface("PluginInterface-IBrdCustomersDeliveryExtender-2867FD3D-B178-4435-BE1D-C4D0179A585A",
    "Interface for brd customers delivery extender.", "1.0",
    "Interface for adding item to context menu for brd customers list in delivery tab.")]
  public interface IBrdCustomersDeliveryExtender : IPlugin
  {
    /// <summary>
    /// Получение действия
    /// </summary>
    [NotNull]
    PluginAction GetDeliveryAction();
  }
}
