/*
 * Declares a plugin contract that returns one DevExpress BarItem for the incoming invoice list
 * menu, which the [NotNull] mark says is never null.
 */
using DevExpress.XtraBars;
using JetBrains.Annotations;
using Brarovo.BackApi.Core.Plugin;

namespace Brarovo.PluginInterfaces.DocumentManager.IncomingInvoice
{
  [BrarovoPluginInterface("PluginInterface-IIncomingInvoiceActionsExtender-BD58C092-0EFF-4FED-BD49-011169ED0D59",
    "Interface for IIncomingInvoiceActionsExtender.", "1.0",
    "Interface for adding item to context menu for incoming invoices list.")]
  public interface IIncomingInvoiceActionsExtender : IPlugin
  {
    /// <summary>
    /// Получение действия
    /// </summary>
    [NotNull]
    BarItem GetAction();
  }
}
