// Stand-in for DevExpress XtraTreeList (not served): a tree of the data source's records (KeyFieldName/ParentFieldName)
// shown in a WinForms DataGridView: the first column indents nodes, draws expand buttons and the node's select image
// (a check box when the ImageIndexFieldName value is a CheckState).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Container;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;

namespace DevExpress.XtraTreeList
{
    public enum HitInfoType
    {
        None,
        Empty,
        Cell,
        Button,
        SelectImage,
        Column
    }

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(HitInfoType hitInfoType, TreeListNode node)
        {
            HitInfoType = hitInfoType;
            Node = node;
        }

        public HitInfoType HitInfoType { get; private set; }
        public TreeListNode Node { get; private set; }
    }

    public class TreeListOptionsBehavior
    {
        public TreeListOptionsBehavior()
        {
            AllowExpandOnDblClick = true;
            Editable = true;
        }

        public bool AllowExpandOnDblClick { get; set; }
        public bool Editable { get; set; }
        public bool ReadOnly { get; set; }
    }

    public class TreeListOptionsMenu
    {
        /// <summary>
        /// These menu options are stored but never read, so they change nothing here, whereas in
        /// DevExpress they turn the column and footer menus on and off.
        /// </summary>
        public bool EnableColumnMenu { get; set; }
        public bool EnableFooterMenu { get; set; }
    }

    public class TreeListOptionsSelection
    {
        /// <summary>
        /// Stored but never read, so the focused cell looks the same either way here, whereas in
        /// DevExpress this option changes its appearance.
        /// </summary>
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class TreeListOptionsView
    {
        public TreeListOptionsView()
        {
            ShowIndicator = true;
            ShowRoot = true;
        }

        public bool ShowIndicator { get; set; }
        public bool ShowRoot { get; set; }
    }

    public class TreeList : EditorContainer, ISupportInitialize
    {
        private const int Step = 16;
        private readonly DataGridView grid;
        private readonly List<TreeListNode> roots = new List<TreeListNode>();
        private readonly List<TreeListNode> visibleNodes = new List<TreeListNode>();
        private readonly HashSet<object> collapsedKeys = new HashSet<object>();
        private object dataSource;
        private BorderStyles borderStyle;

        public TreeList()
        {
            Columns = new TreeListColumnCollection();
            Columns.Changed += (s, e) => ShowColumns();
            FormatConditions = new StyleFormatConditionCollection();
            OptionsBehavior = new TreeListOptionsBehavior();
            OptionsMenu = new TreeListOptionsMenu();
            OptionsSelection = new TreeListOptionsSelection();
            OptionsView = new TreeListOptionsView();
            // The grid stays read-only whatever OptionsBehavior.Editable and ReadOnly say, so
            // cells can't be edited here, unlike a DevExpress TreeList with Editable on;
            // ColumnEdit is used only to format cell text.
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                MultiSelect = false,
                BackgroundColor = SystemColors.Window,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                RowHeadersVisible = false
            };
            grid.CellPainting += OnCellPainting;
            grid.MouseDown += (s, e) => OnGridMouseDown(e);
            grid.MouseUp += (s, e) => OnMouseUp(e);
            grid.CellDoubleClick += (s, e) => OnGridDoubleClick(e);
            grid.KeyDown += (s, e) => OnKeyDown(e);
            Controls.Add(grid);
            Size = new Size(200, 200);
        }

        public TreeListColumnCollection Columns { get; private set; }
        public StyleFormatConditionCollection FormatConditions { get; private set; }
        public TreeListOptionsBehavior OptionsBehavior { get; private set; }
        public TreeListOptionsMenu OptionsMenu { get; private set; }
        public TreeListOptionsSelection OptionsSelection { get; private set; }
        public TreeListOptionsView OptionsView { get; private set; }
        public string KeyFieldName { get; set; }
        public string ParentFieldName { get; set; }
        public string ImageIndexFieldName { get; set; }
        public object SelectImageList { get; set; }

        public BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                grid.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                RefreshDataSource();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            // ShowIndicator is read only at EndInit, so changing it later has no effect here,
            // unlike DevExpress, where the option applies at once.
            grid.RowHeadersVisible = OptionsView.ShowIndicator;
            ShowColumns();
        }

        /// <summary>Строит узлы заново из источника данных (свёрнутые узлы остаются свёрнутыми).</summary>
        public void RefreshDataSource()
        {
            roots.Clear();
            var list = ListBindingHelper.GetList(dataSource) as IList;
            if (list != null)
            {
                var properties = ListBindingHelper.GetListItemProperties(list);
                var keyProperty = string.IsNullOrEmpty(KeyFieldName) ? null : properties.Find(KeyFieldName, true);
                var parentProperty = string.IsNullOrEmpty(ParentFieldName) ? null : properties.Find(ParentFieldName, true);
                var byKey = new Dictionary<object, TreeListNode>();
                var nodes = new List<TreeListNode>();
                foreach (var record in list)
                {
                    var node = new TreeListNode(this, record, keyProperty == null ? null : keyProperty.GetValue(record));
                    nodes.Add(node);
                    if (node.Key != null && !byKey.ContainsKey(node.Key)) byKey.Add(node.Key, node);
                }
                foreach (var node in nodes)
                {
                    var parentKey = parentProperty == null ? null : parentProperty.GetValue(node.Record);
                    TreeListNode parent;
                    if (parentKey != null && byKey.TryGetValue(parentKey, out parent) && parent != node)
                    {
                        node.ParentNode = parent;
                        parent.Nodes.Add(node);
                    }
                    else
                    {
                        roots.Add(node);
                    }
                }
            }
            ShowRows();
        }

        public void ExpandAll()
        {
            collapsedKeys.Clear();
            ShowRows();
        }

        public TreeListNode GetNodeByVisibleIndex(int index)
        {
            return index >= 0 && index < visibleNodes.Count ? visibleNodes[index] : null;
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            return node == null ? null : node.Record;
        }

        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null) return;
            var changed = false;
            for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
            {
                changed |= parent.Key != null && collapsedKeys.Remove(parent.Key);
            }
            if (changed) ShowRows();
            var index = visibleNodes.IndexOf(node);
            if (index >= 0 && index < grid.RowCount && grid.DisplayedRowCount(false) > 0
                && (index < grid.FirstDisplayedScrollingRowIndex || index >= grid.FirstDisplayedScrollingRowIndex + grid.DisplayedRowCount(false)))
            {
                grid.FirstDisplayedScrollingRowIndex = index;
            }
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            var gridPoint = grid.PointToClient(PointToScreen(pt));
            var hit = grid.HitTest(gridPoint.X, gridPoint.Y);
            if (hit.Type == DataGridViewHitTestType.ColumnHeader) return new TreeListHitInfo(HitInfoType.Column, null);
            if (hit.Type != DataGridViewHitTestType.Cell || hit.RowIndex < 0 || hit.RowIndex >= visibleNodes.Count)
            {
                return new TreeListHitInfo(HitInfoType.Empty, null);
            }
            var node = visibleNodes[hit.RowIndex];
            if (hit.ColumnIndex != 0) return new TreeListHitInfo(HitInfoType.Cell, node);
            var x = gridPoint.X - grid.GetCellDisplayRectangle(0, hit.RowIndex, false).X;
            if (node.Nodes.Count > 0 && x >= ButtonX(node) && x < ButtonX(node) + Step) return new TreeListHitInfo(HitInfoType.Button, node);
            if (HasSelectImage(node) && x >= ImageX(node) && x < ImageX(node) + Step) return new TreeListHitInfo(HitInfoType.SelectImage, node);
            return new TreeListHitInfo(HitInfoType.Cell, node);
        }

        private int ButtonX(TreeListNode node)
        {
            return (OptionsView.ShowRoot ? node.Level : node.Level - 1) * Step + 2;
        }

        private int ImageX(TreeListNode node)
        {
            return (OptionsView.ShowRoot ? node.Level + 1 : node.Level) * Step + 2;
        }

        private bool HasSelectImage(TreeListNode node)
        {
            return !string.IsNullOrEmpty(ImageIndexFieldName) && node.GetValue(ImageIndexFieldName) != null;
        }

        private void ShowColumns()
        {
            grid.Columns.Clear();
            foreach (TreeListColumn column in Columns)
            {
                grid.Columns.Add(new DataGridViewTextBoxColumn
                {
                    HeaderText = string.IsNullOrEmpty(column.Caption) ? column.FieldName : column.Caption,
                    Name = column.Name,
                    SortMode = DataGridViewColumnSortMode.NotSortable
                });
            }
            ShowRows();
        }

        /// <summary>Показывает развёрнутые узлы построчно, сохраняя текущий узел.</summary>
        private void ShowRows()
        {
            var current = grid.CurrentRow == null ? null : GetNodeByVisibleIndex(grid.CurrentRow.Index);
            visibleNodes.Clear();
            foreach (var root in roots) AddVisible(root);
            grid.Rows.Clear();
            if (grid.ColumnCount == 0) return;
            foreach (var node in visibleNodes)
            {
                var cells = new object[Columns.Count];
                for (var i = 0; i < Columns.Count; i++) cells[i] = Columns[i].GetDisplayText(node.GetValue(Columns[i].FieldName));
                var rowIndex = grid.Rows.Add(cells);
                ApplyFormatConditions(grid.Rows[rowIndex], node);
            }
            var index = current == null ? -1 : visibleNodes.FindIndex(n => Equals(n.Key, current.Key) && n.Key != null);
            if (index >= 0) grid.CurrentCell = grid.Rows[index].Cells[0];
        }

        private void AddVisible(TreeListNode node)
        {
            visibleNodes.Add(node);
            if (!node.Expanded) return;
            foreach (var child in node.Nodes) AddVisible(child);
        }

        private void ApplyFormatConditions(DataGridViewRow row, TreeListNode node)
        {
            foreach (StyleFormatCondition condition in FormatConditions)
            {
                if (condition.Column == null || !condition.Matches(node.GetValue(condition.Column.FieldName))) continue;
                var index = Columns.IndexOf(condition.Column);
                if (index < 0) continue;
                var style = row.Cells[index].Style;
                var a = condition.Appearance;
                if (a.Options.UseFont && a.Font != null) style.Font = a.Font;
                if (a.Options.UseBackColor) style.BackColor = a.BackColor;
                if (a.Options.UseForeColor) style.ForeColor = a.ForeColor;
            }
        }

        /// <summary>
        /// Collapse state is kept by key, so a node whose key is null is always expanded and Toggle
        /// ignores it, unlike DevExpress, where any node can be collapsed.
        /// </summary>
        internal bool IsCollapsed(TreeListNode node)
        {
            return node.Key != null && collapsedKeys.Contains(node.Key);
        }

        private void Toggle(TreeListNode node)
        {
            if (node.Key == null) return;
            if (!collapsedKeys.Remove(node.Key)) collapsedKeys.Add(node.Key);
            ShowRows();
        }

        /// <summary>Первая ячейка: отступ уровня, кнопка раскрытия, картинка выбора (флажок), текст.</summary>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex < 0 || e.RowIndex >= visibleNodes.Count) return;
            var node = visibleNodes[e.RowIndex];
            e.Paint(e.CellBounds, DataGridViewPaintParts.Background | DataGridViewPaintParts.Border | DataGridViewPaintParts.SelectionBackground);
            var r = e.CellBounds;
            var middle = r.Y + r.Height / 2;
            if (node.Nodes.Count > 0 && ButtonX(node) >= 0)
            {
                var box = new Rectangle(r.X + ButtonX(node) + 3, middle - 4, 9, 9);
                e.Graphics.FillRectangle(Brushes.White, box);
                e.Graphics.DrawRectangle(Pens.Gray, box);
                e.Graphics.DrawLine(Pens.Black, box.X + 2, middle, box.Right - 2, middle);
                if (!node.Expanded) e.Graphics.DrawLine(Pens.Black, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
            }
            var textX = ImageX(node);
            if (HasSelectImage(node))
            {
                DrawSelectImage(e.Graphics, node.GetValue(ImageIndexFieldName), new Rectangle(r.X + textX, middle - 7, 14, 14));
                textX += Step + 2;
            }
            var selected = (e.State & DataGridViewElementStates.Selected) != 0;
            var style = e.CellStyle;
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), style.Font,
                new Rectangle(r.X + textX, r.Y, Math.Max(0, r.Width - textX), r.Height),
                selected ? style.SelectionForeColor : style.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            e.Handled = true;
        }

        private void DrawSelectImage(Graphics g, object value, Rectangle bounds)
        {
            if (value is CheckState)
            {
                var state = (CheckState)value;
                if (state == CheckState.Indeterminate) ControlPaint.DrawMixedCheckBox(g, bounds, ButtonState.Checked);
                else ControlPaint.DrawCheckBox(g, bounds, state == CheckState.Checked ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
                return;
            }
            var images = SelectImageList as ImageList;
            int index;
            if (images != null && value is IConvertible && int.TryParse(Convert.ToString(value), out index) && index >= 0 && index < images.Images.Count)
            {
                g.DrawImage(images.Images[index], bounds);
            }
        }

        private void OnGridMouseDown(MouseEventArgs e)
        {
            var p = PointToClient(grid.PointToScreen(e.Location));
            var hit = CalcHitInfo(p);
            OnMouseDown(new DXMouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta));
            if (hit.HitInfoType == HitInfoType.Button && e.Button == MouseButtons.Left) Toggle(hit.Node);
        }

        private void OnGridDoubleClick(DataGridViewCellEventArgs e)
        {
            OnDoubleClick(EventArgs.Empty);
            if (OptionsBehavior.AllowExpandOnDblClick && e.RowIndex >= 0 && e.RowIndex < visibleNodes.Count && visibleNodes[e.RowIndex].Nodes.Count > 0)
            {
                Toggle(visibleNodes[e.RowIndex]);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>Узел дерева: запись источника данных и её дочерние узлы.</summary>
    public class TreeListNode
    {
        private readonly TreeList owner;

        internal TreeListNode(TreeList owner, object record, object key)
        {
            this.owner = owner;
            Record = record;
            Key = key;
            Nodes = new List<TreeListNode>();
        }

        internal object Record { get; private set; }
        internal object Key { get; private set; }
        internal TreeListNode ParentNode { get; set; }
        internal List<TreeListNode> Nodes { get; private set; }

        internal int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }

        internal bool Expanded
        {
            get { return !owner.IsCollapsed(this); }
        }

        internal object GetValue(string fieldName)
        {
            var property = TypeDescriptor.GetProperties(Record).Find(fieldName, true);
            return property == null ? null : property.GetValue(Record);
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    using DevExpress.XtraEditors.Repository;

    public class TreeListOptionsColumn
    {
        public TreeListOptionsColumn()
        {
            AllowEdit = true;
            AllowMove = true;
            AllowSort = true;
        }

        public bool AllowEdit { get; set; }
        public bool AllowMove { get; set; }
        public bool AllowSort { get; set; }
    }

    public class TreeListColumn
    {
        public TreeListColumn()
        {
            Format = new FormatInfo();
            OptionsColumn = new TreeListOptionsColumn();
        }

        public string Caption { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public string FieldName { get; set; }
        public FormatInfo Format { get; private set; }
        public string Name { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; private set; }

        /// <summary>Текст значения: по формату столбца, иначе по его редактору.</summary>
        internal string GetDisplayText(object value)
        {
            if (Format.FormatType != FormatType.None || ColumnEdit == null) return Format.GetDisplayText(value);
            return ColumnEdit.GetDisplayText(value);
        }
    }

    public class TreeListColumnCollection : NotifyingCollection
    {
        internal TreeListColumn this[int index]
        {
            get { return (TreeListColumn)List[index]; }
        }

        public void AddRange(TreeListColumn[] columns)
        {
            foreach (var column in columns) AddItem(column);
        }

        internal int IndexOf(TreeListColumn column)
        {
            return List.IndexOf(column);
        }
    }
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    using DevExpress.XtraGrid;
    using DevExpress.XtraTreeList.Columns;

    /// <summary>Оформление ячеек столбца, значение которых удовлетворяет условию.</summary>
    public class StyleFormatCondition
    {
        public StyleFormatCondition()
        {
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
        public TreeListColumn Column { get; set; }
        public FormatConditionEnum Condition { get; set; }
        public object Value1 { get; set; }

        internal bool Matches(object value)
        {
            // Only the Equal condition can match here and every other FormatConditionEnum value
            // gives false, unlike DevExpress, which evaluates the other conditions too; values
            // also match when their strings are equal.
            if (Condition != FormatConditionEnum.Equal) return false;
            return Equals(value, Value1) || value != null && Value1 != null && Convert.ToString(value) == Convert.ToString(Value1);
        }
    }

    public class StyleFormatConditionCollection : NotifyingCollection
    {
        public void AddRange(StyleFormatCondition[] conditions)
        {
            foreach (var condition in conditions) AddItem(condition);
        }
    }
}
