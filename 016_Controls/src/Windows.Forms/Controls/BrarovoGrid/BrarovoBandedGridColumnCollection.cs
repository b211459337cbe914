/*
 * Column collection for banded views whose factory produces BrarovoBandedGridColumn, so columns
 * added at design time or by code get the extra clipboard properties.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Columns;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
    public class BrarovoBandedGridColumnCollection : BandedGridColumnCollection
    {
        public BrarovoBandedGridColumnCollection(ColumnView view) : base(view) {}

        protected override GridColumn CreateColumn()
        {
            return new BrarovoBandedGridColumn();
        }
    }
}
