/*
 * Base for plugin actions that can be shown as a menu item or a DevExpress button. Both controls
 * run the same path on click: call the selector, then pass its result to ExecuteAction.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using JetBrains.Annotations;

namespace Brarovo.PluginInterfaces.PluginsAction
{
  public abstract class PluginAction
  {
    public abstract string ActionName { get; }

    public abstract void ExecuteAction(object data);

    public ToolStripMenuItem CreateItem([NotNull] Func<object> dataSelector)
    {
      var item = new ToolStripMenuItem(ActionName);
      // The selector runs on each click, not here, so the data is taken at click time.
      item.Click += (sender, args) => CallAction(dataSelector);
      return item;
    }

    /// <summary>
    /// Whatever the selector returns, including null, goes straight to ExecuteAction.
    /// </summary>
    private void CallAction([NotNull] Func<object> dataSelector)
    {
      var data = dataSelector();
      ExecuteAction(data);
    }

    /// <summary>
    /// Text comes from ActionName only when the button is built, and later changes do not reach it.
    /// </summary>
    public SimpleButton CreateButton(Size buttonSize, [NotNull] Func<object> dataSelector)
    {
      var button = new SimpleButton();
      button.Text = ActionName;
      button.Size = buttonSize;
      button.Click += (sender, args) => CallAction(dataSelector);
      return button;
    }

  }
}
