/*
 * Defines one DevExpress grid column's part in clipboard copy and paste. Column is read-only,
 * while BoundedDataId and the copy and paste flags can be set.
 */
using DevExpress.XtraGrid.Columns;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public interface IBrarovoGridClipboardColumn
    {
        DevExpress.XtraGrid.Columns.GridColumn Column { get; }
        string BoundedDataId { get; set; }
        bool AllowCopy { get; set; }
        bool AllowPaste { get; set; }
    }
}
