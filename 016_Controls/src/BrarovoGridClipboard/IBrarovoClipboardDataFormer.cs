/*
 * Defines how BrarovoClipboardData is built for a given operation type from a DevExpress GridView,
 * with access to the owning BrarovoGridClipboard.
 */
using DevExpress.XtraGrid.Views.Grid;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public interface IBrarovoClipboardDataFormer
    {
        BrarovoClipboardData FormClipboardData(
            BrarovoClipboardOperationType operationType, BrarovoGridClipboard clipboard, GridView gridView);
    }
}
