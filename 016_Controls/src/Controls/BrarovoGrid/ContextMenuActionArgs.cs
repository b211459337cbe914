/*
 * Carries the row handle and action type of a context menu action to event handlers; both are set
 * once by the constructor and are read-only outside it.
 */
using System;
using Brarovo.Framework.UI.Descriptors;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public class ContextMenuActionArgs : EventArgs
    {
        public ActionType Action { get; private set; }
        public int RowHandle { get; private set; }

        public ContextMenuActionArgs(int rowHandle, ActionType action)
        {
            RowHandle = rowHandle;
            Action = action;
        }
    }
}
