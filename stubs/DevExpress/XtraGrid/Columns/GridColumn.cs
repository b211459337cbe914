// Stand-in for DevExpress XtraGrid (not served): grid columns, their options, the column collections of a view and
// its sort list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>Столбец представления: поле данных, заголовок, видимость, порядок, ширина, формат, сортировка, группировка.</summary>
    public class GridColumn : Component
    {
        private string caption = string.Empty;
        private string fieldName = string.Empty;
        private int pendingVisibleIndex = -1;
        private int width = 75;
        private int groupIndex = -1;
        private ColumnSortOrder sortOrder;

        public GridColumn()
        {
            Summary = new GridColumnSummaryItemCollection(this);
            Summary.Add(SummaryItem);
        }

        public ColumnView View { get; internal set; }

        public string Name { get; set; } = string.Empty;

        public object Tag { get; set; }

        public string ToolTip { get; set; }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public GridColumnSummaryItemCollection Summary { get; private set; }

        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();

        public ColumnSortMode SortMode { get; set; }

        public UnboundColumnType UnboundType { get; set; }

        public RepositoryItem ColumnEdit { get; set; }

        public int MinWidth { get; set; } = 20;

        public int MaxWidth { get; set; }

        public string Caption
        {
            get { return caption; }
            set { caption = value ?? string.Empty; Changed(); }
        }

        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value ?? string.Empty; if (View != null) View.OnDataLayoutChanged(); }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(value, MinWidth); Changed(); }
        }

        /// <summary>Номер столбца в коллекции представления.</summary>
        public int AbsoluteIndex => View == null ? -1 : View.Columns.IndexOf(this);

        public int ColumnHandle => AbsoluteIndex;

        public bool Visible
        {
            get { return VisibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                if (View == null) pendingVisibleIndex = value ? int.MaxValue : -1;
                else View.SetColumnVisibleIndex(this, value ? int.MaxValue : -1);
            }
        }

        /// <summary>Место среди видимых столбцов; -1 — столбец скрыт.</summary>
        public int VisibleIndex
        {
            get { return View == null ? (pendingVisibleIndex == int.MaxValue ? 0 : pendingVisibleIndex) : View.GetColumnVisibleIndex(this); }
            set
            {
                if (View == null) pendingVisibleIndex = value;
                else View.SetColumnVisibleIndex(this, value);
            }
        }

        /// <summary>Место среди видимых, заданное до того, как столбец попал в представление.</summary>
        internal int PendingVisibleIndex
        {
            get { return pendingVisibleIndex; }
            set { pendingVisibleIndex = value; }
        }

        public ColumnSortOrder SortOrder
        {
            get { return sortOrder; }
            set
            {
                if (View == null) sortOrder = value;
                else View.SortInfo.SetColumnSort(this, value, groupIndex);
            }
        }

        /// <summary>Уровень группировки по столбцу; -1 — не группируется.</summary>
        public int GroupIndex
        {
            get { return groupIndex; }
            set
            {
                if (View == null) groupIndex = value;
                else View.SortInfo.SetColumnSort(this, sortOrder == ColumnSortOrder.None && value >= 0 ? ColumnSortOrder.Ascending : sortOrder, value);
            }
        }

        /// <summary>Пишет сортировку и группировку, посчитанные списком сортировки.</summary>
        internal void SetSortState(ColumnSortOrder order, int group)
        {
            sortOrder = order;
            groupIndex = group;
        }

        /// <summary>Заголовок, который видит пользователь.</summary>
        internal string GetCaption()
        {
            return string.IsNullOrEmpty(caption) ? fieldName : caption;
        }

        /// <summary>Столбец можно менять на месте.</summary>
        internal bool CanEdit => OptionsColumn.AllowEdit && !OptionsColumn.ReadOnly && OptionsColumn.AllowFocus;

        private void Changed()
        {
            if (View != null) View.OnLayoutChanged();
        }

        public override string ToString()
        {
            return GetCaption();
        }
    }

    /// <summary>
    /// Has fewer options than the DevExpress class, which also has options such as AllowSize and
    /// ShowCaption.
    /// </summary>
    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; } = true;
        public DefaultBoolean AllowMerge { get; set; } = DefaultBoolean.Default;
        public bool AllowMove { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool FixedWidth { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    /// <summary>Столбцы представления.</summary>
    public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
    {
        private readonly ColumnView view;

        public GridColumnCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumn this[int index]
        {
            get { return (GridColumn)List[index]; }
        }

        public GridColumn this[string fieldName]
        {
            get { return ColumnByFieldName(fieldName); }
        }

        protected virtual GridColumn CreateColumn()
        {
            return new GridColumn();
        }

        /// <summary>Новый столбец того типа, что создаёт коллекция, с полем <paramref name="fieldName"/>.</summary>
        internal GridColumn AddField(string fieldName)
        {
            // AddField is internal in this stub and shows the new column by setting Visible. In
            // DevExpress it is public and leaves the column hidden, while AddVisible adds a
            // visible one.
            var column = CreateColumn();
            column.FieldName = fieldName;
            column.Name = "col" + fieldName;
            column.Visible = true;
            Add(column);
            return column;
        }

        public void Add(GridColumn column)
        {
            List.Add(column);
        }

        public void AddRange(GridColumn[] columns)
        {
            if (view == null)
            {
                foreach (var column in columns) Add(column);
                return;
            }
            view.BeginUpdate();
            try
            {
                // видимые столбцы занимают свои места по возрастанию заданных индексов
                var pending = columns.Where(c => c.View == null && c.PendingVisibleIndex >= 0)
                    .OrderBy(c => c.PendingVisibleIndex).Select(c => new { Column = c, Index = c.PendingVisibleIndex }).ToList();
                foreach (var column in columns) Add(column);
                foreach (var p in pending) view.SetColumnVisibleIndex(p.Column, p.Index);
            }
            finally
            {
                view.EndUpdate();
            }
        }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            return this.FirstOrDefault(c => c.FieldName == fieldName);
        }

        internal int IndexOf(GridColumn column)
        {
            return List.IndexOf(column);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            var column = (GridColumn)value;
            column.View = view;
            if (view != null) view.OnColumnAdded(column);
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            var column = (GridColumn)value;
            if (view != null) view.OnColumnRemoved(column);
            column.View = null;
        }

        protected override void OnClear()
        {
            foreach (GridColumn column in InnerList.Cast<GridColumn>().ToList())
            {
                if (view != null) view.OnColumnRemoved(column);
                column.View = null;
            }
        }

        protected override void OnClearComplete()
        {
            if (view != null) view.OnDataLayoutChanged();
        }

        public new IEnumerator<GridColumn> GetEnumerator()
        {
            return InnerList.Cast<GridColumn>().GetEnumerator();
        }
    }

    /// <summary>Список столбцов только для чтения (видимые, сгруппированные).</summary>
    public class GridColumnReadOnlyCollection : CollectionBase
    {
        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns)
        {
            foreach (var column in columns) InnerList.Add(column);
        }

        public GridColumn this[int index]
        {
            get { return (GridColumn)InnerList[index]; }
        }

        public bool Contains(GridColumn column)
        {
            return InnerList.Contains(column);
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; private set; }

        public ColumnSortOrder SortOrder { get; set; }
    }

    /// <summary>
    /// Порядок сортировки представления: первые <see cref="GroupCount"/> элементов — столбцы группировки, по уровням,
    /// остальные — сортировка внутри групп.
    /// </summary>
    public class GridColumnSortInfoCollection : CollectionBase
    {
        private readonly ColumnView view;
        private int groupCount;
        private int updateCount;

        internal GridColumnSortInfoCollection(ColumnView view)
        {
            this.view = view;
        }

        public GridColumnSortInfo this[int index]
        {
            get { return (GridColumnSortInfo)InnerList[index]; }
        }

        public int GroupCount
        {
            get { return groupCount; }
            set { groupCount = Math.Max(0, Math.Min(value, Count)); Changed(); }
        }

        public void BeginUpdate()
        {
            if (updateCount++ == 0) view.RaiseStartSorting();
        }

        public void EndUpdate()
        {
            if (--updateCount > 0) return;
            updateCount = 0;
            Apply();
            view.RaiseEndSorting();
        }

        public void Add(GridColumnSortInfo info)
        {
            Insert(Count, info);
        }

        public void AddRange(GridColumnSortInfo[] infos)
        {
            BeginUpdate();
            foreach (var info in infos) Add(info);
            EndUpdate();
        }

        public void Insert(int index, GridColumnSortInfo info)
        {
            RemoveColumn(info.Column, ref index);
            InnerList.Insert(Math.Min(index, Count), info);
            Changed();
        }

        public void Remove(GridColumn column)
        {
            var index = Count;
            RemoveColumn(column, ref index);
            Changed();
        }

        /// <summary>Снимает сортировку со столбцов, кроме группировки.</summary>
        public void ClearSorting()
        {
            while (Count > groupCount) InnerList.RemoveAt(Count - 1);
            Changed();
        }

        protected override void OnClearComplete()
        {
            groupCount = 0;
            Changed();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            if (index < groupCount) groupCount--;
            Changed();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            Changed();
        }

        /// <summary>Ставит столбцу порядок сортировки и уровень группировки (-1 — без группировки).</summary>
        internal void SetColumnSort(GridColumn column, ColumnSortOrder order, int group)
        {
            var oldGroup = column.GroupIndex;
            BeginUpdate();
            try
            {
                var index = Count;
                RemoveColumn(column, ref index);
                if (group >= 0)
                {
                    var at = Math.Min(group, groupCount);
                    InnerList.Insert(at, new GridColumnSortInfo(column, order == ColumnSortOrder.None ? ColumnSortOrder.Ascending : order));
                    groupCount++;
                }
                else if (order != ColumnSortOrder.None)
                {
                    InnerList.Insert(Count, new GridColumnSortInfo(column, order));
                }
                else
                {
                    column.SetSortState(ColumnSortOrder.None, -1);
                }
                Changed();
            }
            finally
            {
                EndUpdate();
            }
            if (oldGroup != column.GroupIndex) view.RaiseEndGrouping();
        }

        private void RemoveColumn(GridColumn column, ref int index)
        {
            for (var i = Count - 1; i >= 0; i--)
            {
                if (this[i].Column != column) continue;
                InnerList.RemoveAt(i);
                if (i < groupCount) groupCount--;
                if (i < index) index--;
            }
        }

        private void Changed()
        {
            if (updateCount == 0) Apply();
        }

        /// <summary>Переносит порядок сортировки на столбцы и пересчитывает строки представления.</summary>
        private void Apply()
        {
            foreach (GridColumn column in view.Columns)
                column.SetSortState(ColumnSortOrder.None, -1);
            for (var i = 0; i < Count; i++)
                this[i].Column.SetSortState(this[i].SortOrder, i < groupCount ? i : -1);
            view.OnDataLayoutChanged();
        }
    }
}
