/*
 * Lists the kinds of clipboard operation. None is first, so it is the enum's default zero value.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public enum BrarovoClipboardOperationType
    {
        None,
        Copy,
        Cut,
        Paste
    }
}
