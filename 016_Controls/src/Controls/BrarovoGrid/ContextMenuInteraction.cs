using System;
using System.Windows.Forms;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    /// <summary>
    /// Действие с выделенной для контекстного меню записью
    /// </summary>
    public delegate void ContextActionDelegate(object sender, ContextMenuActionArgs arg);

    /// <summary>
    /// Отображен элемент контекстного меню.
    /// </summary>
    public delegate void ContexMenuShowedDelegate(object sender, EventArgs e, ToolStripItemCollection toolStrip);
}
