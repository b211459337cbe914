/*
 * Declares a void callback that receives a pasted record typed only as object.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public delegate void BrarovoClipboardPasteRecordDelegate(object pastedRecord);
}
