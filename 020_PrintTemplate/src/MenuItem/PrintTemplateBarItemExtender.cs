/*
 * Bar button for print templates that forwards exactly four values to any OnExecute subscribers.
 */
using Brarovo.Framework.Common;

namespace Brarovo.PluginInterfaces.MenuItem
{
  public class PrintTemplateBarItemExtender: BarItemExtender
  {
    /// <summary>
    /// The four values arrive untyped, in the order of ExecuteAction's data array.
    /// </summary>
    public delegate void ActionArgs(object parentControl, object key, object properties, object items);

    public event ActionArgs OnExecute;

    public PrintTemplateBarItemExtender(string caption)
      : base(caption)
    {
    }

    public override void ExecuteAction(params object[] data)
    {
      // Any count but four is rejected before subscribers run, so a call with three values throws.
      if (data.Length != 4)
      {
        throw new BrarovoException("Wrong number of parameters");
      }

      // With no subscribers the call does nothing.
      if (OnExecute != null)
      {
        OnExecute(data[0], data[1], data[2], data[3]);
      }
    }
  }
}
