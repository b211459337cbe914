// Stand-in for DevExpress XtraGrid (not served): summaries of a column or of the groups of a view (sum, count, min,
// max, average over the view's data rows).
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem : ICloneable
    {
        public string DisplayFormat { get; set; } = string.Empty;

        public string FieldName { get; set; } = string.Empty;

        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;

        /// <summary>Столбец, по строкам которого считается итог.</summary>
        internal GridColumn Column { get; set; }

        /// <summary>Итог по всем строкам данных представления.</summary>
        public object SummaryValue
        {
            get
            {
                var column = Column;
                var view = column != null ? column.View : null;
                return view == null ? null : view.CalcSummary(this, view.AllDataRowHandles());
            }
        }

        /// <summary>Текст итога по <see cref="DisplayFormat"/> ("{0:n2}", "Сумма={0}" или "n2").</summary>
        public virtual string GetDisplayText(object value, bool isGroupSummary)
        {
            if (value == null) return string.Empty;
            var format = DisplayFormat;
            if (string.IsNullOrEmpty(format)) return Convert.ToString(value, CultureInfo.CurrentCulture);
            if (format.Contains("{")) return string.Format(CultureInfo.CurrentCulture, format, value);
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(format, CultureInfo.CurrentCulture) : value.ToString();
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
    }

    public class GridSummaryItemCollection : CollectionBase
    {
        public GridSummaryItem this[int index]
        {
            get { return (GridSummaryItem)List[index]; }
        }

        /// <summary>
        /// Only an internal Add is offered here, so code outside the library cannot add summary
        /// items; DevExpress summary collections have public Add overloads that take a summary
        /// type, a field name and a format.
        /// </summary>
        internal void Add(GridSummaryItem item)
        {
            List.Add(item);
        }

        /// <summary>Итоги, которые считаются (тип не None).</summary>
        public int ActiveCount => List.Cast<GridSummaryItem>().Count(i => i.SummaryType != SummaryItemType.None);
    }

    public class GridColumnSummaryItemCollection : GridSummaryItemCollection
    {
        private readonly GridColumn column;

        internal GridColumnSummaryItemCollection(GridColumn column)
        {
            this.column = column;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            ((GridSummaryItem)value).Column = column;
        }
    }

    public class GridGroupSummaryItemCollection : GridSummaryItemCollection
    {
        private readonly GridView view;

        internal GridGroupSummaryItemCollection(GridView view)
        {
            this.view = view;
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var item = (GridSummaryItem)value;
            item.Column = view.Columns.ColumnByFieldName(item.FieldName);
        }
    }
}
