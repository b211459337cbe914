/*
 * Declares an event-style handler that receives the sender and an integer row index.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public delegate void RowDoubleClicked(object sender, int rowIndex);
}
