/*
 * Base for DevExpress bar buttons that carry their own action, with the caption set at
 * construction.
 */
using DevExpress.XtraBars;

namespace Brarovo.PluginInterfaces.MenuItem
{
  public abstract class BarItemExtender : BarButtonItem
  {
    /// <summary>
    /// Each subclass decides how many values it accepts and what they mean.
    /// </summary>
    public abstract void ExecuteAction(params object[] data);

    protected BarItemExtender(string caption)
    {
      Caption = caption;
    }
  }
}
