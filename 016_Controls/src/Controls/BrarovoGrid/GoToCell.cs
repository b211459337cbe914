/*
 * Declares an event-style handler that receives the sender and a GoToNextCellArgs argument.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public delegate void GoToNextCell(object sender, GoToNextCellArgs arg);
}
