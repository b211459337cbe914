/*
 * Defines how BrarovoClipboardData is applied to a GridView using the owning BrarovoGridClipboard.
 * LoadData returns a list of integers.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public interface IBrarovoClipboardDataLoader
    {
        List<int> LoadData(BrarovoClipboardData data, BrarovoGridClipboard clipboard, GridView gridView);
    }
}
