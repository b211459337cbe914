/*
 * Declares a void callback that receives a BrarovoClipboardOperationDataInfo argument.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public delegate void BrarovoClipboardDataOperationDelegate(BrarovoClipboardOperationDataInfo e);
}
