/*
 * Declares a callback that takes an object and returns an object in its place.
 */
namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public delegate object GetActualObjectDelegate(object oldObject);
}
