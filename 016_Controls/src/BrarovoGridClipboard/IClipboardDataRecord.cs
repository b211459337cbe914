/*
 * Lets a record receive one call when pasting into it starts and another when it ends.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    public interface IClipboardDataRecord
    {
        void ClipboardStartPasteRecord();
        void ClipboardEndPasteRecord();
    }
}
