/*
 * Result of saving a delivery order: a flag that tells whether a conflict occurred, plus a message
 * for it. The parameterless constructor leaves HasConflict false and ConflictMessage null.
 */
using System;

using Brarovo.Framework.Data;

namespace Brarovo.Data
{
  [DataClass("DeliveryOrderSaveResult")]
  public class DeliveryOrderSaveResult
  {
    private Boolean hasConflict;
    private String conflictMessage;

    public DeliveryOrderSaveResult() { }

    public DeliveryOrderSaveResult(Boolean hasConflict, String conflictMessage)
    {
      this.hasConflict = hasConflict;
      this.conflictMessage = conflictMessage;
    }

    public Boolean HasConflict
    {
      get { return hasConflict; }
      set { hasConflict = value; }
    }

    public String ConflictMessage
    {
      get { return conflictMessage; }
      set { conflictMessage = value; }
    }
  }
}
