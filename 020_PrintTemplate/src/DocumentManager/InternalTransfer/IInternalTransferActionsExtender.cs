/*
 * Declares a plugin contract for the internal transfer list that splits work into two calls.
 * GetActionItems yields WinForms menu items, with neither the sequence nor its elements null.
 * ExecuteAction then takes a menu item together with a document object, so one implementation can
 * serve several items by checking which item it was given.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using JetBrains.Annotations;
using Brarovo.BackApi.Core.Plugin;

namespace Brarovo.PluginInterfaces.DocumentManager.InternalTransfer
{
  [BrarovoPluginInterface("PluginInterface-IInternalTransferActionsExtender-0DA72141-9CFD-40B4-A4D6-B777CA218E3C",
    "Interface for IInternalTransferActionsExtender.", "1.0",
    "Interface for adding item to context menu for internal transfers list.")]
  public interface IInternalTransferActionsExtender: IPlugin
  {
    /// <summary>
    /// Получение действия
    /// </summary>
    [NotNull, ItemNotNull]
    IEnumerable<ToolStripMenuItem> GetActionItems();

    /// <summary>
    /// Выполнение действия
    /// </summary>
    void ExecuteAction([NotNull] ToolStripMenuItem item, [NotNull] object document);
  }
}
