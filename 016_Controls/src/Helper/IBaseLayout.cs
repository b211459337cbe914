/*
 * Requires each implementer to expose a readable and writable string UniqueLayoutName.
 */
using System.Dynamic;
using DevExpress.XtraGrid;

namespace Brarovo.Windows.Forms.Helper
{
    public interface IBaseLayout
    {
        string UniqueLayoutName { get; set; }
    }
}
