/*
 * Registers the "BrarovoGridView" view kind with the DevExpress grid; CreateView returns a new
 * BrarovoGridView already attached to the given grid.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public class BrarovoGridInfoRegistrator : GridInfoRegistrator
    {
        #region GridInfoRegistrator Members

        public override string ViewName
        {
            get { return "BrarovoGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new BrarovoGridView
            {
                GridControl = grid,
            };
        }

        #endregion
    }
}
