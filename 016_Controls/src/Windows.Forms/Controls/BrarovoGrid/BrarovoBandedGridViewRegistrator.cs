/*
 * Registers a banded grid view kind with the DevExpress grid, so a GridControl can create
 * BrarovoBandedGridView instances by name.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public class BrarovoBandedGridViewRegistrator : BandedGridInfoRegistrator
    {
        #region GridInfoRegistrator Members

        public override string ViewName
        {
            // This fixed name identifies the view kind among the grid's registered views.
            get { return "BrarovoBandedGridView"; }
        }

        public override BaseView CreateView (GridControl grid)
        {
            // Each call returns a new view already attached to the given grid.
            return new BrarovoBandedGridView
            {
                GridControl = grid,
            };
        }

        #endregion
    }
}
