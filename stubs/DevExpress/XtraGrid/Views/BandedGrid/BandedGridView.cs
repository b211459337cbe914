// Stand-in for DevExpress XtraGrid (not served): the banded table view — a table view whose columns belong to bands
// (column groups with a caption); hit info tells the band under a point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    public class BandedGridView : GridView
    {
        public GridBandCollection Bands { get; } = new GridBandCollection();

        protected override GridColumnCollection CreateColumnCollection()
        {
            return new BandedGridColumnCollection(this);
        }

        protected override BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new BandedGridViewPrintInfo(args);
        }

        internal override GridHitInfo CreateHitInfo()
        {
            return new BandedGridHitInfo();
        }

        /// <summary>Как у таблицы; в заголовке столбца с полосой — ещё и полоса.</summary>
        public new BandedGridHitInfo CalcHitInfo(Point pt)
        {
            var info = (BandedGridHitInfo)base.CalcHitInfo(pt);
            var column = info.Column as BandedGridColumn;
            // The band is filled in only from the OwnerBand of a column whose header is hit, and
            // nothing here tests the band headers themselves; DevExpress also reports the band
            // when the point is over the band panel.
            if (info.InColumnPanel && column != null) info.Band = column.OwnerBand;
            return info;
        }
    }

    public class BandedGridColumn : GridColumn
    {
        private GridBand ownerBand;

        /// <summary>Полоса столбца; присвоение переносит столбец в её столбцы.</summary>
        public GridBand OwnerBand
        {
            get { return ownerBand; }
            set
            {
                if (ownerBand == value) return;
                if (ownerBand != null) ownerBand.Columns.RemoveColumn(this);
                ownerBand = value;
                if (value != null) value.Columns.AddColumn(this);
            }
        }
    }

    public class BandedGridColumnCollection : GridColumnCollection
    {
        public BandedGridColumnCollection(ColumnView view)
            : base(view)
        {
        }

        protected override GridColumn CreateColumn()
        {
            return new BandedGridColumn();
        }
    }

    /// <summary>Полоса: заголовок над группой столбцов, вложенные полосы.</summary>
    public class GridBand
    {
        private bool visible = true;

        public string Caption { get; set; } = string.Empty;

        public GridBandCollection Children { get; } = new GridBandCollection();

        public GridBandColumnCollection Columns { get; } = new GridBandColumnCollection();

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
    }

    public class GridBandCollection : CollectionBase
    {
        public void AddRange(GridBand[] bands)
        {
            foreach (var band in bands) InnerList.Add(band);
        }
    }

    public class GridBandColumnCollection : CollectionBase, IEnumerable<BandedGridColumn>
    {
        public BandedGridColumn this[int index]
        {
            get { return (BandedGridColumn)InnerList[index]; }
        }

        public int VisibleColumnCount => this.Count(c => c.Visible);

        internal void AddColumn(BandedGridColumn column)
        {
            if (!InnerList.Contains(column)) InnerList.Add(column);
        }

        internal void RemoveColumn(BandedGridColumn column)
        {
            InnerList.Remove(column);
        }

        public new IEnumerator<BandedGridColumn> GetEnumerator()
        {
            return InnerList.Cast<BandedGridColumn>().GetEnumerator();
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid.ViewInfo
{
    public enum BandedGridHitTest
    {
        None,
        Row,
        RowIndicator,
        Column,
        ColumnEdge,
        EmptyRow,
        Band
    }

    public class BandedGridHitInfo : GridHitInfo
    {
        public GridBand Band { get; internal set; }

        /// <summary>
        /// Always false in this stub, even over a band header; in DevExpress this is true when the
        /// point lies in the band panel.
        /// </summary>
        public bool InBandPanel => false;

        public new BandedGridHitTest HitTest => (BandedGridHitTest)Enum.Parse(typeof(BandedGridHitTest), base.HitTest.ToString());
    }
}
