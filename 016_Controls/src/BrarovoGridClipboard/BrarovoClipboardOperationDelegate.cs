/*
 * Declares a void callback that receives a BrarovoClipboardOperationInfo argument.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public delegate void BrarovoClipboardOperationDelegate(BrarovoClipboardOperationInfo e);
}
