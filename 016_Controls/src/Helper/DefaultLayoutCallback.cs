/*
 * Declares a callback that takes no parameters and returns nothing.
 */
namespace Brarovo.Windows.Forms.Helper
{
    public delegate void DefaultLayoutCallback();
}
