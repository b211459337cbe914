// Stand-in for DevExpress XtraGrid (not served): the base of grid views. BaseView holds the life cycle (init, update,
// layout to XML), ColumnView the rows of the data source: columns, sorting, grouping, focused and selected rows, cell
// values (bound and unbound), the in-place editor and the events about them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Printing;

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component, ISupportInitialize
    {
        private int lockCount;
        private bool dataDirty;

        public event LayoutAllowEventHandler BeforeLoadLayout;
        public event EventHandler DoubleClick;
        public event KeyEventHandler KeyDown;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        public string Name { get; set; } = string.Empty;

        public GridControl GridControl { get; set; }

        public virtual BaseEdit ActiveEditor => null;

        public virtual int RowCount => 0;

        /// <summary>Идёт обновление: строки пересчитываются по его окончании.</summary>
        internal bool IsLocked => lockCount > 0 || (GridControl != null && GridControl.IsInitializing);

        public void BeginInit() { Lock(); }
        public void EndInit() { Unlock(); }
        public virtual void BeginUpdate() { Lock(); }
        public virtual void EndUpdate() { Unlock(); }
        public virtual void BeginSort() { Lock(); }
        public virtual void EndSort() { dataDirty = true; Unlock(); }
        public virtual void BeginDataUpdate() { Lock(); }
        public virtual void EndDataUpdate() { dataDirty = true; Unlock(); }

        private void Lock()
        {
            lockCount++;
        }

        private void Unlock()
        {
            if (lockCount > 0) lockCount--;
            if (lockCount > 0) return;
            var dirty = dataDirty;
            dataDirty = false;
            if (dirty) RefreshData();
            else OnLayoutChanged();
        }

        /// <summary>Данные надо пересчитать; при блокировке — по её снятии.</summary>
        internal void OnDataLayoutChanged()
        {
            if (IsLocked) dataDirty = true;
            else RebuildRows();
        }

        /// <summary>Поменялось оформление (заголовки, ширины, видимость): показать заново.</summary>
        internal virtual void OnLayoutChanged()
        {
        }

        internal virtual void RebuildRows()
        {
        }

        internal virtual void OnDataSourceChanged()
        {
        }

        public virtual void RefreshData()
        {
        }

        public virtual void ShowEditor()
        {
        }

        public virtual void HideEditor()
        {
        }

        protected virtual BaseViewPrintInfo CreatePrintInfoInstance(PrintInfoArgs args)
        {
            return new BaseViewPrintInfo(args);
        }

        internal BaseViewPrintInfo CreatePrintInfo()
        {
            return CreatePrintInfoInstance(new PrintInfoArgs(this));
        }

        /// <summary>Пишет раскладку (столбцы: видимость, порядок, ширины, заголовки, сортировка, группировка) в XML.</summary>
        public virtual void SaveLayoutToStream(Stream stream)
        {
            var settings = new XmlWriterSettings { Indent = true, Encoding = new UTF8Encoding(false), CloseOutput = false };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("Layout");
                writer.WriteAttributeString("View", Name ?? string.Empty);
                WriteLayout(writer);
                writer.WriteEndElement();
            }
        }

        /// <summary>Читает раскладку, записанную <see cref="SaveLayoutToStream"/>.</summary>
        public virtual void RestoreLayoutFromStream(Stream stream)
        {
            var document = new XmlDocument();
            using (var reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, CloseInput = false }))
            {
                document.Load(reader);
            }
            var root = document.DocumentElement;
            // Only a root named Layout is read, which is the shape SaveLayoutToStream writes here.
            // DevExpress writes its own serialized XML with a different root and more view
            // properties, so a stream saved by the library is silently ignored by this stub.
            if (root == null || root.Name != "Layout") return;
            var e = new LayoutAllowEventArgs(root.GetAttribute("Version"));
            BeforeLoadLayout?.Invoke(this, e);
            if (!e.Allow) return;
            BeginUpdate();
            try
            {
                ReadLayout(root);
            }
            finally
            {
                EndUpdate();
            }
        }

        internal virtual void WriteLayout(XmlWriter writer)
        {
        }

        internal virtual void ReadLayout(XmlElement root)
        {
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        internal void RaiseKeyDown(KeyEventArgs e)
        {
            KeyDown?.Invoke(this, e);
        }

        internal void RaiseMouseDown(MouseEventArgs e)
        {
            MouseDown?.Invoke(this, e);
        }

        internal void RaiseMouseUp(MouseEventArgs e)
        {
            MouseUp?.Invoke(this, e);
        }
    }

    /// <summary>Представление со столбцами над строками источника данных.</summary>
    public abstract class ColumnView : BaseView
    {
        private readonly GridColumnCollection columns;
        private readonly List<GridColumn> visibleColumns = new List<GridColumn>();
        private readonly DataController dataController = new DataController();
        private readonly List<int> dataRows = new List<int>();
        private readonly List<GroupNode> groups = new List<GroupNode>();
        private readonly List<GroupNode> dataRowGroup = new List<GroupNode>();
        private readonly List<int> visibleRows = new List<int>();
        private readonly HashSet<string> expandedGroups = new HashSet<string>();
        private readonly List<int> selection = new List<int>();
        private IList list;
        private IBindingList bindingList;
        private PropertyDescriptorCollection itemProperties;
        private int focusedRowHandle = GridControl.InvalidRowHandle;
        private GridColumn focusedColumn;
        private BaseEdit activeEditor;
        private int editorRowHandle;
        private GridColumn editorColumn;
        private CriteriaOperator activeFilterCriteria;

        protected ColumnView()
        {
            columns = CreateColumnCollection();
            SortInfo = new GridColumnSortInfoCollection(this);
            ActiveFilter = new ViewFilter(this);
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event EventHandler ColumnFilterChanged;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event EventHandler EndGrouping;
        public event EventHandler EndSorting;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event EventHandler HiddenEditor;
        public event CancelEventHandler ShowingEditor;
        public event EventHandler ShownEditor;
        public event EventHandler StartSorting;

        public GridColumnCollection Columns => columns;

        public GridColumnSortInfoCollection SortInfo { get; private set; }

        public ViewFilter ActiveFilter { get; private set; }

        /// <summary>Фильтр строк данных (null — все строки); смена — ActiveFilter.Changed, ColumnFilterChanged и перестройка строк.</summary>
        public CriteriaOperator ActiveFilterCriteria
        {
            get { return activeFilterCriteria; }
            set
            {
                activeFilterCriteria = value;
                ActiveFilter.RaiseChanged();
                RaiseColumnFilterChanged();
                OnDataLayoutChanged();
            }
        }

        public ColumnViewOptionsBehavior OptionsBehavior { get; } = new ColumnViewOptionsBehavior();

        public ColumnViewOptionsFilter OptionsFilter { get; } = new ColumnViewOptionsFilter();

        public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();

        public DataController DataController => dataController;

        public object DataSource => GridControl != null ? GridControl.DataSource : null;

        public GridColumnReadOnlyCollection VisibleColumns => new GridColumnReadOnlyCollection(visibleColumns);

        public GridColumnReadOnlyCollection GroupedColumns => new GridColumnReadOnlyCollection(GroupColumns);

        public override BaseEdit ActiveEditor => activeEditor;

        /// <summary>Видимые строки: строки групп и строки данных раскрытых групп.</summary>
        public override int RowCount => visibleRows.Count;

        internal IList<GridColumn> VisibleColumnList => visibleColumns;

        internal List<GridColumn> GroupColumns => Enumerable.Range(0, SortInfo.GroupCount).Select(i => SortInfo[i].Column).ToList();

        public int DataRowCount => dataRows.Count;

        protected virtual GridColumnCollection CreateColumnCollection()
        {
            return new GridColumnCollection(this);
        }

        #region Columns

        internal int GetColumnVisibleIndex(GridColumn column)
        {
            return visibleColumns.IndexOf(column);
        }

        /// <summary>Ставит столбец на место <paramref name="index"/> среди видимых (сдвигая остальные); -1 — скрывает.</summary>
        internal void SetColumnVisibleIndex(GridColumn column, int index)
        {
            visibleColumns.Remove(column);
            if (index >= 0) visibleColumns.Insert(Math.Min(index, visibleColumns.Count), column);
            if (focusedColumn == column && index < 0) focusedColumn = null;
            OnLayoutChanged();
        }

        internal virtual void OnColumnAdded(GridColumn column)
        {
            if (column.PendingVisibleIndex >= 0) SetColumnVisibleIndex(column, column.PendingVisibleIndex);
            if (column.GroupIndex >= 0 || column.SortOrder != ColumnSortOrder.None)
                SortInfo.SetColumnSort(column, column.SortOrder, column.GroupIndex);
            OnDataLayoutChanged();
        }

        internal virtual void OnColumnRemoved(GridColumn column)
        {
            column.PendingVisibleIndex = visibleColumns.IndexOf(column);
            visibleColumns.Remove(column);
            SortInfo.Remove(column);
            if (focusedColumn == column) focusedColumn = null;
        }

        /// <summary>Столбцы по полям источника, если их не задали (OptionsBehavior.AutoPopulateColumns).</summary>
        private void PopulateColumns()
        {
            if (!OptionsBehavior.AutoPopulateColumns || columns.Count > 0 || itemProperties == null) return;
            foreach (PropertyDescriptor property in itemProperties)
            {
                if (property.IsBrowsable) columns.AddField(property.Name);
            }
        }

        #endregion

        #region Rows

        /// <summary>Список строк источника: IList, IListSource (DataTable) или BindingSource.</summary>
        private static IList ResolveList(object source)
        {
            var listSource = source as IListSource;
            if (listSource != null) return listSource.GetList();
            return source as IList;
        }

        internal override void OnDataSourceChanged()
        {
            if (bindingList != null) bindingList.ListChanged -= OnListChanged;
            list = ResolveList(DataSource);
            bindingList = list as IBindingList;
            if (bindingList != null) bindingList.ListChanged += OnListChanged;
            itemProperties = list != null ? ListBindingHelper.GetListItemProperties(list) : null;
            if (IsLocked && GridControl != null && GridControl.IsInitializing) return;
            PopulateColumns();
            CloseEditor();
            var prev = focusedRowHandle;
            RebuildRowsCore();
            focusedRowHandle = RowCount > 0 ? GetVisibleRowHandle(0) : GridControl.InvalidRowHandle;
            selection.Clear();
            if (IsDataRow(focusedRowHandle)) selection.Add(focusedRowHandle);
            OnLayoutChanged();
            if (prev != focusedRowHandle || IsValidRowHandle(focusedRowHandle)) RaiseFocusedRowChanged(prev, focusedRowHandle);
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) OnLayoutChanged();
            else OnDataLayoutChanged();
        }

        public override void RefreshData()
        {
            if (list == null && DataSource != null) list = ResolveList(DataSource);
            if (list != null && itemProperties == null) itemProperties = ListBindingHelper.GetListItemProperties(list);
            OnDataLayoutChanged();
        }

        /// <summary>Пересчитывает строки (сортировка, группы); фокус остаётся на той же строке источника, если она есть, иначе на прежнем номере.</summary>
        internal override void RebuildRows()
        {
            CloseEditor();
            var prev = focusedRowHandle;
            var focusedIndex = GetDataSourceRowIndex(prev);
            var focusedRow = GetRow(prev);
            var selectedIndices = selection.Select(GetDataSourceRowIndex).ToList();
            RebuildRowsCore();
            var handle = prev;
            if (focusedRow != null && focusedIndex < list.Count && ReferenceEquals(list[focusedIndex], focusedRow)) handle = GetRowHandle(focusedIndex);
            if (!IsValidRowHandle(handle))
                handle = RowCount > 0 ? (prev >= 0 && dataRows.Count > 0 ? Math.Min(prev, dataRows.Count - 1) : GetVisibleRowHandle(0)) : GridControl.InvalidRowHandle;
            focusedRowHandle = handle;
            selection.Clear();
            selection.AddRange(selectedIndices.Select(GetRowHandle).Where(IsDataRow));
            OnLayoutChanged();
            if (handle != prev) RaiseFocusedRowChanged(prev, handle);
        }

        private void RebuildRowsCore()
        {
            if (list == null) list = ResolveList(DataSource);
            var count = list != null ? list.Count : 0;
            var order = Enumerable.Range(0, count);
            var criteria = activeFilterCriteria;
            if (criteria != null) order = order.Where(i => criteria.Fit(field => GetFilterValue(i, field))).ToList();
            var sorts = Enumerable.Range(0, SortInfo.Count).Where(i => SortInfo[i].SortOrder != ColumnSortOrder.None || i < SortInfo.GroupCount).Select(i => SortInfo[i]).ToList();
            if (sorts.Count > 0)
            {
                var keys = sorts.Select(s => Enumerable.Range(0, count).Select(i => GetSortValue(i, s.Column)).ToArray()).ToArray();
                order = order.OrderBy(i => i, Comparer<int>.Create((a, b) =>
                {
                    for (var k = 0; k < sorts.Count; k++)
                    {
                        var result = CompareValues(keys[k][a], keys[k][b]);
                        if (result != 0) return sorts[k].SortOrder == ColumnSortOrder.Descending ? -result : result;
                    }
                    return 0;
                }));
            }
            dataRows.Clear();
            dataRows.AddRange(order);
            BuildGroups();
            BuildVisibleRows();
            dataController.ListSource = list;
            dataController.Columns = new PropertyDescriptorCollection(columns.Select(c => (PropertyDescriptor)new ColumnValueDescriptor(this, c)).ToArray());
            dataController.GroupInfo.Clear();
            dataController.GroupInfo.AddRange(groups.Select(g => g.Info));
        }

        /// <summary>Значение поля для фильтра: текст столбца с этим полем или значение свойства строки.</summary>
        private object GetFilterValue(int listIndex, string fieldName)
        {
            var column = columns.ColumnByFieldName(fieldName);
            if (column != null) return FormatValue(column, GetListValue(listIndex, column));
            object owner;
            var property = FindProperty(list[listIndex], fieldName, out owner);
            return property != null ? property.GetValue(owner) : null;
        }

        private object GetSortValue(int listIndex, GridColumn column)
        {
            var value = GetListValue(listIndex, column);
            return column.SortMode == ColumnSortMode.DisplayText ? FormatValue(column, value) : value;
        }

        internal static int CompareValues(object a, object b)
        {
            if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
            if (b == null || b is DBNull) return 1;
            if (a.GetType() == b.GetType() && a is IComparable) return ((IComparable)a).CompareTo(b);
            if (IsNumber(a) && IsNumber(b)) return Convert.ToDecimal(a).CompareTo(Convert.ToDecimal(b));
            return string.Compare(Convert.ToString(a, CultureInfo.CurrentCulture), Convert.ToString(b, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
        }

        private static bool IsNumber(object value)
        {
            return value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float;
        }

        private void BuildGroups()
        {
            groups.Clear();
            dataRowGroup.Clear();
            for (var i = 0; i < dataRows.Count; i++) dataRowGroup.Add(null);
            var groupColumns = GroupColumns;
            if (groupColumns.Count > 0) BuildGroupLevel(null, groupColumns, 0, 0, dataRows.Count - 1, string.Empty);
        }

        private void BuildGroupLevel(GroupNode parent, List<GridColumn> groupColumns, int level, int first, int last, string parentKey)
        {
            var column = groupColumns[level];
            var start = first;
            while (start <= last)
            {
                var value = GetListValue(dataRows[start], column);
                var end = start;
                while (end + 1 <= last && CompareValues(GetListValue(dataRows[end + 1], column), value) == 0) end++;
                var key = parentKey + "\u0001" + FormatValue(column, value);
                var node = new GroupNode
                {
                    Info = new GroupRowInfo { Handle = -(groups.Count + 1), Expanded = expandedGroups.Contains(key) },
                    Level = level, Column = column, Value = value, First = start, Last = end, Parent = parent, Key = key
                };
                groups.Add(node);
                if (parent != null) parent.Children.Add(node);
                if (level + 1 < groupColumns.Count) BuildGroupLevel(node, groupColumns, level + 1, start, end, key);
                else for (var i = start; i <= end; i++) dataRowGroup[i] = node;
                start = end + 1;
            }
        }

        private void BuildVisibleRows()
        {
            visibleRows.Clear();
            if (groups.Count == 0)
            {
                visibleRows.AddRange(Enumerable.Range(0, dataRows.Count));
                return;
            }
            foreach (var node in groups.Where(g => g.Parent == null)) AddVisible(node);
        }

        private void AddVisible(GroupNode node)
        {
            visibleRows.Add(node.Info.Handle);
            if (!node.Info.Expanded) return;
            if (node.Children.Count > 0) foreach (var child in node.Children) AddVisible(child);
            else visibleRows.AddRange(Enumerable.Range(node.First, node.Last - node.First + 1));
        }

        internal GroupNode GetGroup(int rowHandle)
        {
            var index = -rowHandle - 1;
            return rowHandle < 0 && index < groups.Count ? groups[index] : null;
        }

        internal IEnumerable<int> AllDataRowHandles()
        {
            return Enumerable.Range(0, dataRows.Count);
        }

        public bool IsDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < dataRows.Count;
        }

        public bool IsGroupRow(int rowHandle)
        {
            return GetGroup(rowHandle) != null;
        }

        public bool IsValidRowHandle(int rowHandle)
        {
            return IsDataRow(rowHandle) || IsGroupRow(rowHandle);
        }

        public int GetDataSourceRowIndex(int rowHandle)
        {
            return IsDataRow(rowHandle) ? dataRows[rowHandle] : GridControl.InvalidRowHandle;
        }

        public int GetRowHandle(int dataSourceIndex)
        {
            var handle = dataRows.IndexOf(dataSourceIndex);
            return handle >= 0 ? handle : GridControl.InvalidRowHandle;
        }

        public int GetVisibleIndex(int rowHandle)
        {
            return visibleRows.IndexOf(rowHandle);
        }

        public int GetVisibleRowHandle(int rowVisibleIndex)
        {
            return rowVisibleIndex >= 0 && rowVisibleIndex < visibleRows.Count ? visibleRows[rowVisibleIndex] : GridControl.InvalidRowHandle;
        }

        public int GetNextVisibleRow(int rowVisibleIndex)
        {
            return rowVisibleIndex + 1 < visibleRows.Count && rowVisibleIndex >= -1 ? rowVisibleIndex + 1 : GridControl.InvalidRowHandle;
        }

        public int GetPrevVisibleRow(int rowVisibleIndex)
        {
            return rowVisibleIndex - 1 >= 0 && rowVisibleIndex <= visibleRows.Count ? rowVisibleIndex - 1 : GridControl.InvalidRowHandle;
        }

        public object GetRow(int rowHandle)
        {
            return IsDataRow(rowHandle) && dataRows[rowHandle] < list.Count ? list[dataRows[rowHandle]] : null;
        }

        public object GetFocusedRow()
        {
            return GetRow(focusedRowHandle);
        }

        /// <summary>Значение ячейки; у строки группы — значение её группы в столбце группировки.</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            if (IsDataRow(rowHandle)) return GetListValue(dataRows[rowHandle], column);
            var group = GetGroup(rowHandle);
            return group != null && group.Column == column ? group.Value : null;
        }

        public object GetFocusedRowCellValue(GridColumn column)
        {
            return GetRowCellValue(focusedRowHandle, column);
        }

        /// <summary>Значение поля строки источника: свойство строки или (для несвязанного столбца) CustomUnboundColumnData.</summary>
        internal object GetListValue(int listIndex, GridColumn column)
        {
            if (list == null || listIndex < 0 || listIndex >= list.Count) return null;
            var row = list[listIndex];
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                var e = new CustomColumnDataEventArgs(column, listIndex, row, null, true);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            object owner;
            var property = FindProperty(row, column.FieldName, out owner);
            return property != null ? property.GetValue(owner) : null;
        }

        /// <summary>Свойство строки по имени поля (в том числе вложенное: "Card.Owner.Name").</summary>
        private PropertyDescriptor FindProperty(object row, string fieldName, out object owner)
        {
            owner = row;
            if (row == null || string.IsNullOrEmpty(fieldName)) return null;
            var property = itemProperties != null ? itemProperties.Find(fieldName, false) : null;
            if (property != null && property.ComponentType.IsInstanceOfType(row)) return property;
            var parts = fieldName.Split('.');
            for (var i = 0; i < parts.Length; i++)
            {
                if (owner == null) return null;
                property = TypeDescriptor.GetProperties(owner).Find(parts[i], false);
                if (property == null) return null;
                if (i < parts.Length - 1) owner = property.GetValue(owner);
            }
            return property;
        }

        /// <summary>Тип значений столбца.</summary>
        internal Type GetColumnType(GridColumn column)
        {
            switch (column.UnboundType)
            {
                case UnboundColumnType.Integer: return typeof(int);
                case UnboundColumnType.Decimal: return typeof(decimal);
                case UnboundColumnType.DateTime: return typeof(DateTime);
                case UnboundColumnType.String: return typeof(string);
                case UnboundColumnType.Boolean: return typeof(bool);
                case UnboundColumnType.Object: return typeof(object);
            }
            var property = itemProperties != null ? itemProperties.Find(column.FieldName, false) : null;
            if (property == null && list != null && list.Count > 0)
            {
                object owner;
                property = FindProperty(list[0], column.FieldName, out owner);
            }
            return property != null ? property.PropertyType : typeof(object);
        }

        /// <summary>Записывает значение ячейки строки данных и сообщает CellValueChanged.</summary>
        internal void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            if (!IsDataRow(rowHandle) || column == null) return;
            var listIndex = dataRows[rowHandle];
            var row = list[listIndex];
            value = ConvertValue(value, GetColumnType(column));
            if (column.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, listIndex, row, value, false));
            }
            else
            {
                object owner;
                var property = FindProperty(row, column.FieldName, out owner);
                if (property == null || property.IsReadOnly) return;
                property.SetValue(owner, value);
            }
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
            if (Enumerable.Range(0, SortInfo.Count).Any(i => SortInfo[i].Column == column)) RebuildRows();
            else OnLayoutChanged();
        }

        private static object ConvertValue(object value, Type type)
        {
            if (value == null || value is DBNull || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            var target = Nullable.GetUnderlyingType(type) ?? type;
            var text = value as string;
            if (text != null && text.Length == 0) return type.IsValueType && target == type ? Activator.CreateInstance(type) : null;
            try
            {
                if (target.IsEnum) return text != null ? Enum.Parse(target, text) : Enum.ToObject(target, value);
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target)) return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
                var converter = TypeDescriptor.GetConverter(target);
                if (converter.CanConvertFrom(value.GetType())) return converter.ConvertFrom(null, CultureInfo.CurrentCulture, value);
            }
            catch (FormatException)
            {
            }
            catch (InvalidCastException)
            {
            }
            return value;
        }

        /// <summary>Текст значения по формату столбца или его редактора.</summary>
        internal string FormatValue(GridColumn column, object value)
        {
            if (column.DisplayFormat.FormatType != FormatType.None) return column.DisplayFormat.GetDisplayText(value);
            if (column.ColumnEdit != null) return column.ColumnEdit.GetDisplayText(value);
            if (value == null || value is DBNull) return string.Empty;
            if (value is DateTime && ((DateTime)value).TimeOfDay == TimeSpan.Zero) return ((DateTime)value).ToShortDateString();
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        internal string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            return FormatValue(column, GetRowCellValue(rowHandle, column));
        }

        /// <summary>Итог по строкам данных <paramref name="rowHandles"/>.</summary>
        internal object CalcSummary(GridSummaryItem item, IEnumerable<int> rowHandles)
        {
            var column = item.Column ?? columns.ColumnByFieldName(item.FieldName);
            if (column == null || item.SummaryType == SummaryItemType.None || item.SummaryType == SummaryItemType.Custom) return null;
            var values = rowHandles.Select(h => GetRowCellValue(h, column)).Where(v => v != null && !(v is DBNull)).ToList();
            switch (item.SummaryType)
            {
                case SummaryItemType.Count: return values.Count;
                case SummaryItemType.Min: return values.OrderBy(v => v, Comparer<object>.Create(CompareValues)).FirstOrDefault();
                case SummaryItemType.Max: return values.OrderBy(v => v, Comparer<object>.Create(CompareValues)).LastOrDefault();
            }
            var numbers = values.Where(IsNumber).Select(Convert.ToDecimal).ToList();
            if (item.SummaryType == SummaryItemType.Sum) return numbers.Sum();
            return numbers.Count > 0 ? (object)numbers.Average() : null;
        }

        #endregion

        #region Groups

        internal IEnumerable<int> GetGroupDataRows(int groupRowHandle)
        {
            var group = GetGroup(groupRowHandle);
            return group == null ? Enumerable.Empty<int>() : Enumerable.Range(group.First, group.Last - group.First + 1);
        }

        internal int GetParentGroupHandle(int rowHandle)
        {
            GroupNode parent;
            if (IsDataRow(rowHandle)) parent = dataRowGroup[rowHandle];
            else
            {
                var group = GetGroup(rowHandle);
                parent = group != null ? group.Parent : null;
            }
            return parent != null ? parent.Info.Handle : GridControl.InvalidRowHandle;
        }

        internal bool IsGroupExpanded(int rowHandle)
        {
            var group = GetGroup(rowHandle);
            return group != null && group.Info.Expanded;
        }

        internal void SetGroupExpanded(int rowHandle, bool expanded, bool recursive)
        {
            var group = GetGroup(rowHandle);
            if (group == null) return;
            SetExpanded(group, expanded, recursive);
            BuildVisibleRows();
            OnLayoutChanged();
        }

        internal void SetAllGroupsExpanded(bool expanded)
        {
            foreach (var group in groups) SetExpanded(group, expanded, false);
            BuildVisibleRows();
            if (!expanded && IsDataRow(focusedRowHandle)) SetFocusedRow(GetParentGroupHandle(focusedRowHandle) , false);
            OnLayoutChanged();
        }

        private void SetExpanded(GroupNode group, bool expanded, bool recursive)
        {
            group.Info.Expanded = expanded;
            if (expanded) expandedGroups.Add(group.Key);
            else expandedGroups.Remove(group.Key);
            if (recursive) foreach (var child in group.Children) SetExpanded(child, expanded, true);
        }

        /// <summary>Раскрывает группы над строкой, чтобы она была среди видимых.</summary>
        internal void ExpandParents(int rowHandle)
        {
            var parent = GetParentGroupHandle(rowHandle);
            var changed = false;
            while (parent != GridControl.InvalidRowHandle)
            {
                var group = GetGroup(parent);
                if (!group.Info.Expanded)
                {
                    SetExpanded(group, true, false);
                    changed = true;
                }
                parent = GetParentGroupHandle(parent);
            }
            if (changed) BuildVisibleRows();
        }

        #endregion

        #region Focus and selection

        public int FocusedRowHandle
        {
            get { return focusedRowHandle; }
            set { SetFocusedRow(value, false); }
        }

        public GridColumn FocusedColumn
        {
            get { return focusedColumn; }
            set
            {
                if (focusedColumn == value || (value != null && (value.View != this || !value.OptionsColumn.AllowFocus))) return;
                CloseEditor();
                focusedColumn = value;
                OnFocusChanged();
            }
        }

        internal List<int> Selection => selection;

        /// <summary>Фокус на строку <paramref name="rowHandle"/>; из кода — она же становится выделенной.</summary>
        internal void SetFocusedRow(int rowHandle, bool byUser)
        {
            if (!IsValidRowHandle(rowHandle) && rowHandle != GridControl.InvalidRowHandle) return;
            if (rowHandle == focusedRowHandle && (byUser || selection.Count == 1 && selection[0] == rowHandle || !IsDataRow(rowHandle))) return;
            CloseEditor();
            var prev = focusedRowHandle;
            focusedRowHandle = rowHandle;
            if (!byUser)
            {
                selection.Clear();
                if (IsDataRow(rowHandle)) selection.Add(rowHandle);
            }
            if (GetVisibleIndex(rowHandle) < 0 && IsValidRowHandle(rowHandle))
            {
                ExpandParents(rowHandle);
                OnLayoutChanged();
            }
            else OnFocusChanged();
            if (prev != rowHandle) RaiseFocusedRowChanged(prev, rowHandle);
        }

        /// <summary>Фокус или выделение поменялись: показать.</summary>
        internal virtual void OnFocusChanged()
        {
        }

        private void RaiseFocusedRowChanged(int prev, int handle)
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, handle));
        }

        #endregion

        #region Editor

        /// <summary>Ячейку можно править: строка данных, представление и столбец разрешают правку.</summary>
        internal bool CanEditCell(int rowHandle, GridColumn column)
        {
            return IsDataRow(rowHandle) && column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.CanEdit
                && (column.ColumnEdit == null || !column.ColumnEdit.ReadOnly);
        }

        /// <summary>ShowingEditor: его обработчики могут запретить правку ячейки.</summary>
        internal bool RaiseShowingEditor()
        {
            var e = new CancelEventArgs();
            ShowingEditor?.Invoke(this, e);
            return !e.Cancel;
        }

        /// <summary>Открывает редактор сфокусированной ячейки (по её ColumnEdit, иначе текстовый) поверх неё.</summary>
        public override void ShowEditor()
        {
            if (activeEditor != null || !CanEditCell(focusedRowHandle, focusedColumn) || !RaiseShowingEditor()) return;
            var item = focusedColumn.ColumnEdit ?? new RepositoryItemTextEdit();
            var editor = item.CreateEditor() ?? new TextEdit();
            editor.EditValue = GetRowCellValue(focusedRowHandle, focusedColumn);
            activeEditor = editor;
            editorRowHandle = focusedRowHandle;
            editorColumn = focusedColumn;
            PlaceEditor(editor);
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Кладёт редактор поверх ячейки.</summary>
        internal virtual void PlaceEditor(BaseEdit editor)
        {
        }

        /// <summary>Закрывает редактор без записи значения.</summary>
        public override void HideEditor()
        {
            if (activeEditor == null) return;
            var editor = activeEditor;
            activeEditor = null;
            if (editor.Parent != null) editor.Parent.Controls.Remove(editor);
            // редактор мог закрыться изнутри своего же события: освобождается после него
            if (GridControl != null && GridControl.IsHandleCreated) GridControl.BeginInvoke(new Action(editor.Dispose));
            else editor.Dispose();
            HiddenEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>Записывает значение редактора в ячейку и закрывает его.</summary>
        internal void CloseEditor()
        {
            // CloseEditor is internal in this stub, unlike DevExpress, where it is public and
            // callers use it to commit a pending edit. Here it runs only from inside the view: on
            // focus changes, row rebuilds and data-source changes.
            if (activeEditor == null) return;
            var value = activeEditor.EditValue;
            var rowHandle = editorRowHandle;
            var column = editorColumn;
            HideEditor();
            if (!Equals(value, GetRowCellValue(rowHandle, column))) SetRowCellValue(rowHandle, column, value);
        }

        #endregion

        #region Events

        internal void RaiseStartSorting()
        {
            StartSorting?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseEndSorting()
        {
            EndSorting?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseEndGrouping()
        {
            EndGrouping?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseColumnFilterChanged()
        {
            ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Layout

        internal override void WriteLayout(XmlWriter writer)
        {
            foreach (GridColumn column in columns)
            {
                writer.WriteStartElement("Column");
                writer.WriteAttributeString("Name", column.Name ?? string.Empty);
                writer.WriteAttributeString("FieldName", column.FieldName);
                writer.WriteAttributeString("Caption", column.Caption);
                writer.WriteAttributeString("VisibleIndex", XmlConvert.ToString(column.VisibleIndex));
                writer.WriteAttributeString("Width", XmlConvert.ToString(column.Width));
                writer.WriteEndElement();
            }
            for (var i = 0; i < SortInfo.Count; i++)
            {
                writer.WriteStartElement("Sort");
                writer.WriteAttributeString("Column", SortInfo[i].Column.Name ?? string.Empty);
                writer.WriteAttributeString("FieldName", SortInfo[i].Column.FieldName);
                writer.WriteAttributeString("Order", SortInfo[i].SortOrder.ToString());
                writer.WriteAttributeString("Group", XmlConvert.ToString(i < SortInfo.GroupCount));
                writer.WriteEndElement();
            }
        }

        internal override void ReadLayout(XmlElement root)
        {
            var seen = new HashSet<GridColumn>();
            var placed = new List<KeyValuePair<GridColumn, int>>();
            foreach (XmlElement element in root.SelectNodes("Column"))
            {
                var column = FindLayoutColumn(element.GetAttribute("Name"), element.GetAttribute("FieldName"));
                if (column == null) continue;
                seen.Add(column);
                column.Caption = element.GetAttribute("Caption");
                column.Width = XmlConvert.ToInt32(element.GetAttribute("Width"));
                placed.Add(new KeyValuePair<GridColumn, int>(column, XmlConvert.ToInt32(element.GetAttribute("VisibleIndex"))));
            }
            foreach (var pair in placed) visibleColumns.Remove(pair.Key);
            foreach (var pair in placed.Where(p => p.Value >= 0).OrderBy(p => p.Value))
                visibleColumns.Insert(Math.Min(pair.Value, visibleColumns.Count), pair.Key);
            if (!OptionsLayout.Columns.AddNewColumns)
                foreach (GridColumn column in columns.Where(c => !seen.Contains(c))) visibleColumns.Remove(column);
            SortInfo.BeginUpdate();
            try
            {
                SortInfo.Clear();
                var groupCount = 0;
                foreach (XmlElement element in root.SelectNodes("Sort"))
                {
                    var column = FindLayoutColumn(element.GetAttribute("Column"), element.GetAttribute("FieldName"));
                    if (column == null) continue;
                    SortInfo.Add(new GridColumnSortInfo(column, (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), element.GetAttribute("Order"))));
                    if (XmlConvert.ToBoolean(element.GetAttribute("Group"))) groupCount++;
                }
                SortInfo.GroupCount = groupCount;
            }
            finally
            {
                SortInfo.EndUpdate();
            }
        }

        private GridColumn FindLayoutColumn(string name, string fieldName)
        {
            return (!string.IsNullOrEmpty(name) ? columns.FirstOrDefault(c => c.Name == name) : null) ?? columns.ColumnByFieldName(fieldName);
        }

        #endregion

        /// <summary>Значение столбца в строке источника — для DataController (номер поля — ColumnHandle).</summary>
        private sealed class ColumnValueDescriptor : PropertyDescriptor
        {
            private readonly ColumnView view;
            private readonly GridColumn column;

            public ColumnValueDescriptor(ColumnView view, GridColumn column)
                : base(string.IsNullOrEmpty(column.FieldName) ? "Column" + column.AbsoluteIndex : column.FieldName, null)
            {
                this.view = view;
                this.column = column;
            }

            public override Type ComponentType { get { return typeof(object); } }
            public override bool IsReadOnly { get { return true; } }
            public override Type PropertyType { get { return view.GetColumnType(column); } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }

            public override object GetValue(object component)
            {
                return view.GetListValue(view.list.IndexOf(component), column);
            }
        }
    }

    /// <summary>Строка группы: уровень, столбец и значение группы, её строки данных (номера First..Last).</summary>
    internal sealed class GroupNode
    {
        public GroupRowInfo Info;
        public int Level;
        public GridColumn Column;
        public object Value;
        public int First;
        public int Last;
        public GroupNode Parent;
        public string Key;
        public List<GroupNode> Children { get; } = new List<GroupNode>();
    }

    /// <summary>Фильтр представления: условие - ColumnView.ActiveFilterCriteria; Clear снимает его, смена сообщается Changed.</summary>
    public class ViewFilter
    {
        private readonly ColumnView view;

        internal ViewFilter(ColumnView view)
        {
            this.view = view;
        }

        public event EventHandler Changed;

        /// <summary>Снимает фильтр строк.</summary>
        public void Clear()
        {
            view.ActiveFilterCriteria = null;
        }

        internal void RaiseChanged()
        {
            Changed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class ColumnViewOptionsBehavior
    {
        public bool AutoPopulateColumns { get; set; } = true;
        public bool Editable { get; set; } = true;
        public EditorShowMode EditorShowMode { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class ColumnViewOptionsFilter
    {
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class OptionsColumnLayout
    {
        public bool AddNewColumns { get; set; } = true;
        public bool RemoveOldColumns { get; set; } = true;
    }

    public class OptionsLayoutGrid
    {
        public OptionsColumnLayout Columns { get; } = new OptionsColumnLayout();
    }

    public enum ScrollVisibility
    {
        Auto,
        Always,
        Never
    }

    public enum ShowFilterPanelMode
    {
        Default,
        ShowAlways,
        Never
    }

    public class CellValueChangedEventArgs : EventArgs
    {
        internal CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }

    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ColumnEventArgs : EventArgs
    {
        internal ColumnEventArgs(GridColumn column)
        {
            Column = column;
        }

        /// <summary>
        /// Column is internal in this stub, unlike DevExpress, where ColumnEventArgs.Column is
        /// public and handlers read it.
        /// </summary>
        internal GridColumn Column { get; private set; }
    }

    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        internal CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            Value = value;
            IsGetData = isGetData;
        }

        public GridColumn Column { get; private set; }
        public bool IsGetData { get; private set; }
        public bool IsSetData { get { return !IsGetData; } }
        public object Row { get; private set; }
        public object Value { get; set; }
        /// <summary>
        /// ListSourceRowIndex is internal in this stub, unlike DevExpress, where
        /// CustomUnboundColumnData handlers read it to find the source row. Handlers outside this
        /// assembly can only use Row here.
        /// </summary>
        internal int ListSourceRowIndex { get; private set; }
    }

    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomDrawEventArgs : EventArgs
    {
        internal CustomDrawEventArgs(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, AppearanceObject appearance)
        {
            Graphics = graphics;
            Bounds = bounds;
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; private set; }
        public System.Drawing.Graphics Graphics { get; private set; }
        public bool Handled { get; set; }
        /// <summary>
        /// Bounds is internal in this stub, unlike DevExpress, where custom-draw handlers read
        /// e.Bounds to know where to paint.
        /// </summary>
        internal System.Drawing.Rectangle Bounds { get; private set; }
    }

    public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);

    public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
    {
        internal RowCellCustomDrawEventArgs(System.Drawing.Graphics graphics, System.Drawing.Rectangle bounds, AppearanceObject appearance,
            int rowHandle, GridColumn column)
            : base(graphics, bounds, appearance)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        public int RowHandle { get; private set; }
        /// <summary>
        /// Column is internal in this stub, unlike DevExpress, where cell custom-draw handlers read
        /// e.Column.
        /// </summary>
        internal GridColumn Column { get; private set; }
    }

    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class DragObjectOverEventArgs : EventArgs
    {
        internal DragObjectOverEventArgs(object dragObject, Dragging.PositionInfo dropInfo)
        {
            DragObject = dragObject;
            DropInfo = dropInfo;
        }

        public object DragObject { get; private set; }
        public Dragging.PositionInfo DropInfo { get; private set; }
    }

    public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        internal FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        public int FocusedRowHandle { get; private set; }
        public int PrevFocusedRowHandle { get; private set; }
    }

    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
    using DevExpress.Utils.Drawing;

    public enum GridColumnInfoType
    {
        Column,
        BehindColumn,
        Indicator
    }

    /// <summary>Что рисуется в заголовке столбца: границы, текст, значок сортировки (во вложенных элементах).</summary>
    public class GridColumnInfoArgs : HeaderObjectInfoArgs
    {
        public GridColumnInfoType Type { get; set; }

        internal string Caption { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Layout
{
    /// <summary>Представление-раскладка карточек: код только подключает это пространство имён; здесь не показывается.</summary>
    public class LayoutView
    {
        /// <summary>
        /// In this stub LayoutView derives from nothing and can't be created outside this assembly.
        /// In DevExpress it is a ColumnView with a public constructor.
        /// </summary>
        internal LayoutView()
        {
        }
    }
}
