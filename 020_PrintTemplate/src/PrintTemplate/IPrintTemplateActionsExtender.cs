/*
 * Declares a plugin contract that gives the print template manager its bar items for a given
 * document content type.
 */
using DevExpress.XtraBars;
using Brarovo.BackApi.Core.Plugin;
using System.Collections.Generic;

namespace Brarovo.PluginInterfaces.PrintTemplate
{
  /// <summary>
  /// OutgoingInvoice is the only content type that can be passed.
  /// </summary>
  public enum PrintTemplateContentType
  {
    OutgoingInvoice
  }

  [BrarovoPluginInterface("PluginInterface-IPrintTemplateActionsExtender-496a4208-7d51-488a-ba5e-255343348142",
    "Interface for IPrintTemplateActionsExtender.", "1.0",
    "Interface for adding item to context menu in print template manager.")]
  public interface IPrintTemplateActionsExtender: IPlugin
  {
    /// <summary>
    /// Возвращает список всех действий для переданного типа документа
    /// </summary>
    IEnumerable<BarItem> GetActions(PrintTemplateContentType content);
  }
}
