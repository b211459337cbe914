/*
 * Defines a clipboard that can store BrarovoClipboardData and return it, with one method for each
 * direction.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public interface IBrarovoClipboard
    {
        void CopyToClipboard(BrarovoClipboardData data);
        BrarovoClipboardData LoadFromClipboard();
    }
}
